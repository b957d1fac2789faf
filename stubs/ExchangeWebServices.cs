// Stand-in for Exchange Web Services and Office 365: a file: Url holds a folder tree of .eml files per user.
namespace Microsoft.Exchange.WebServices.Data;

public enum WellKnownFolderName { MsgFolderRoot }

public class WebCredentials : System.Net.NetworkCredential
{
    public WebCredentials(string username, string password) : base(username, password) { }
}

public class ExchangeService { public Uri Url; public WebCredentials Credentials; }

public class Folder
{
    public string DisplayName, Id;
    public Folder(ExchangeService service) { }

    /// <summary>
    /// Bind only tests that a user directory exists under the Url path; real EWS binds by sending a
    /// server request.
    /// </summary>
    public static Folder Bind(ExchangeService service, WellKnownFolderName name)
    {
        string mailbox = Path.Combine(service.Url.LocalPath, service.Credentials.UserName);
        return new(service) { Id = Directory.Exists(mailbox) ? mailbox : throw new UnauthorizedAccessException("Sign-in refused: " + mailbox) };
    }

    public void Save(string parentId) => Id = Directory.CreateDirectory(Path.Combine(parentId, DisplayName)).FullName;
}

public class MimeContent
{
    internal byte[] content;
    public MimeContent(string characterSet, byte[] content) => this.content = content;
}

public class EmailMessage
{
    public MimeContent MimeContent;
    public EmailMessage(ExchangeService service) { }
    public void Save(string folderId) => File.WriteAllBytes(Path.Combine(folderId, Guid.NewGuid() + ".eml"), MimeContent.content);
}
