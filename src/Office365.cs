/*
 * Recreates the checked folder tree under a new folder named after the store in the mailbox root,
 * saving each message as an EmailMessage built from its MIME bytes.
 */
namespace RaldaZo;

public class Office365 : TreeDialog
{
    public string username, usertype, Plan;
    public ExchangeService exservices;
    public bool connecting_thread;
    public List<string> MailBoxList;

    public Office365() => Build("Office 365", "Migrate", 0);

    protected override void Work()
    {
        Done(Copy(AddFolder(Folder.Bind(exservices, WellKnownFolderName.MsgFolderRoot), DestinationStoreName), AddFolder,
            (f, m) => new EmailMessage(exservices) { MimeContent = new("UTF-8", Mime(m)) }.Save(f.Id)));
    }

    Folder AddFolder(Folder parent, string name)
    {
        Folder folder = new(exservices) { DisplayName = name };
        folder.Save(parent.Id);
        return folder;
    }
}
