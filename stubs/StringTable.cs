// Stand-in for the program's hidden string table. Nothing is decoded here: every lookup
// returns a placeholder that names the index, such as "[419]".
namespace A
{
    internal static class c3a689c7ed66090ab524c67e04f2ea847
    {
        public static string c902b842a0fd24fe345e64345abdc654d(int index)
        {
            return "[" + index + "]";
        }
    }
}
