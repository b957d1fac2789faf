/*
 * Checks Exchange credentials by binding the mailbox root; only when Bind does not throw are
 * username and service kept and the dialog closed with OK.
 */
namespace RaldaZo;

public class LoginOffice365 : Dialog
{
    public string username;
    public ExchangeService service;
    public string SERVER { get => Text; set => Text = value; }

    public LoginOffice365() => Build(null, "Sign in", 2);

    protected override void Work()
    {
        service = new() { Credentials = new(boxes[0].Text, boxes[1].Text),
            Url = new(Environment.GetEnvironmentVariable("EWS_URL") ?? "https://outlook.office365.com/EWS/Exchange.asmx") };
        Folder.Bind(service, WellKnownFolderName.MsgFolderRoot);
        username = boxes[0].Text;
        DialogResult = DialogResult.OK;
    }
}
