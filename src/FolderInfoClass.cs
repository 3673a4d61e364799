namespace SyleTro
{
    /// <summary>
    /// An entry of MainWindow's folderInfoList.
    /// </summary>
    public class FolderInfoClass
    {
    }
}
