/*
 * Uploads the checked folders over IMAP to the host and port from GMAIL_IMAP, or Gmail's default.
 * It logs in with the two boxes, creates a folder named after the store, and appends each message
 * as parsed MIME.
 */
using MailKit;
using MailKit.Net.Imap;
using MimeKit;

namespace RaldaZo;

public class GMailMigration : TreeDialog
{
    public string Plan;

    public GMailMigration() => Build("Gmail address, app password", "Migrate", 2);

    protected override void Work()
    {
        string[] server = (Environment.GetEnvironmentVariable("GMAIL_IMAP") ?? "imap.gmail.com:993").Split(':');
        using ImapClient imap = new();
        imap.Connect(server[0], int.Parse(server[1]));
        imap.Authenticate(boxes[0].Text, boxes[1].Text);
        Done(Copy(imap.GetFolder(imap.PersonalNamespaces[0]).Create(DestinationStoreName, true), (f, name) => f.Create(name, true),
            (f, m) => f.Append(MimeMessage.Load(new MemoryStream(Mime(m))))));
    }
}
