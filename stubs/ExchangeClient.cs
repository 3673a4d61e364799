// Stand-in for Aspose.Email's Exchange Web Services client. No Exchange server can be had here, so
// the client keeps the mailbox in a local folder, the address it is given, relative to the
// program's folder: <address>/<user name>/<folder>/<n>.eml. It keeps no accounts.
using System;
using System.IO;
using MimeKit;

namespace Aspose.Email.Clients.Exchange
{
    public class ExchangeFolderInfo
    {
        public string Uri { get; set; }
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    public interface IEWSClient
    {
        ExchangeFolderInfo CreateFolder(string folderName);
        void AppendMessage(string folderUri, MimeMessage message);
    }

    public static class EWSClient
    {
        public static IEWSClient GetEWSClient(string mailboxUri, string username, string password)
        {
            return new LocalMailbox(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, mailboxUri, username));
        }

        private class LocalMailbox : IEWSClient
        {
            private readonly string root;

            public LocalMailbox(string root)
            {
                this.root = root;
            }

            public ExchangeFolderInfo CreateFolder(string folderName)
            {
                return new ExchangeFolderInfo { Uri = Directory.CreateDirectory(Path.Combine(root, folderName)).FullName };
            }

            public void AppendMessage(string folderUri, MimeMessage message)
            {
                message.WriteTo(Path.Combine(folderUri, Directory.GetFiles(folderUri).Length + 1 + ".eml"));
            }
        }
    }
}
