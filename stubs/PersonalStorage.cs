// Stand-in for Aspose.Email's Outlook data file (PST, OST). No served package writes Outlook's
// format, so this one writes a ZIP archive under the given name instead: a folder entry for each
// folder and one .eml entry for each message, which any ZIP tool lists.
using System;
using System.IO;
using System.IO.Compression;
using MimeKit;

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage : IDisposable
    {
        private readonly ZipArchive archive;

        private PersonalStorage(string path)
        {
            archive = new ZipArchive(File.Create(path), ZipArchiveMode.Create);
            RootFolder = new FolderInfo(archive, "");
        }

        public FolderInfo RootFolder { get; private set; }

        public static PersonalStorage Create(string path)
        {
            return new PersonalStorage(path);
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }

    public class FolderInfo
    {
        private readonly ZipArchive archive;
        private readonly string path;
        private int count;

        internal FolderInfo(ZipArchive archive, string path)
        {
            this.archive = archive;
            this.path = path;
        }

        public FolderInfo AddSubFolder(string name)
        {
            archive.CreateEntry(path + name + "/");
            return new FolderInfo(archive, path + name + "/");
        }

        public void AddMessage(MimeMessage message)
        {
            using (Stream stream = archive.CreateEntry(path + ++count + ".eml").Open())
                message.WriteTo(stream);
        }
    }
}
