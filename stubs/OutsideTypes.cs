// Stand-ins for outside libraries that cannot be had here (Aspose.Email, SautinSoft, Domino,
// Chilkat, MailBee). MainWindow only declares fields of these types, so they are empty.
namespace Aspose.Email.PersonalInfo { public class Contact { } }
namespace Aspose.Email.Storage.Mbox { public class MboxrdStorageWriter { } }
namespace Aspose.Email.Clients.Imap { public class ImapClient { } }
namespace Aspose.Email.Clients.Exchange { public class ExchangeMailboxInfo { } }
namespace SautinSoft { public class PdfVision { } public class UseOffice { } }
namespace Domino { public class NotesSession { } public class NotesDatabase { } }
namespace Chilkat { public class Imap { } }
namespace MailBee.ImapMail { public class Imap { } }
