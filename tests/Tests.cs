/*
 * UI tests that build a zip-backed .ost holding four messages and open Form1 on it with Sent
 * unchecked. They then drive menu items while a timer fills and clicks each modal dialog, and read
 * the results back from files or an IMAP server.
 */
using System.IO.Compression;
using System.Windows.Forms;
using MailKit;
using MailKit.Net.Imap;
using MimeKit;
using RaldaZo;
using Xunit;

public class Form1Tests
{
    /// <summary>
    /// xUnit makes a fresh instance per test, so each test gets its own temporary folder.
    /// </summary>
    string dir = Directory.CreateDirectory(Path.GetTempPath() + Guid.NewGuid()).FullName;
    Form1 form;

    public Form1Tests()
    {
        using (ZipArchive zip = ZipFile.Open(dir + "/box.ost", ZipArchiveMode.Create))
            foreach (string m in new[] { "Inbox/a", "Inbox/b", "Inbox/Deep/c", "Sent/d" })
                using (StreamWriter w = new(zip.CreateEntry(m + ".eml").Open())) w.Write("Subject: " + m);
        form = new(dir + "/box.ost");
        form.Show();
        form.treeView1.Nodes["Sent"].Checked = false;
    }

    /// <summary>
    /// Skips directory entries, whose Name is empty, and returns each message's subject.
    /// </summary>
    string[] Subjects() => ZipFile.OpenRead(dir + "/box.pst").Entries.Where(e => e.Name != "").Select(e => MimeMessage.Load(e.Open()).Subject).ToArray();

    int Run(string menuItem, params string[] texts)
    {
        int clicks = 0;
        Queue<string> queue = new(texts);
        System.Windows.Forms.Timer timer = new() { Interval = 100, Enabled = true };
        timer.Tick += delegate
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
            // Other modal forms are answered No. A Dialog is closed once fewer texts remain than
            // it has boxes, or after four clicks.
            if (f is not Dialog d) { if (f != null) f.DialogResult = DialogResult.No; }
            else if (d.boxes.Length > queue.Count || clicks > 3) d.Close();
            else
            {
                foreach (TextBox box in d.boxes) box.Text = queue.Dequeue();
                clicks++;
                // BeginInvoke lets the tick return before Work runs, since Work can open its own
                // message box.
                d.BeginInvoke((Action)d.Controls.OfType<Button>().Single().PerformClick);
            }
        };
        form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).First(i => i.Text == menuItem).PerformClick();
        timer.Dispose();
        return clicks;
    }

    [Fact]
    public void SaveDataWritesCheckedFolders()
    {
        Run("Save Data", dir);
        Assert.Equivalent(new[] { "Inbox/a", "Inbox/b", "Inbox/Deep/c" }, Subjects(), true);
        // Only Inbox becomes a top-level folder because Sent was unchecked.
        Assert.Single(new Form1(dir + "/box.pst").treeView1.Nodes);
    }

    [Fact]
    public void OpenListsFolderThenExportWritesSelectedMessage()
    {
        Assert.Equal(0, Run("Export Mail Items", dir));
        form.treeView1.SelectedNode = form.treeView1.Nodes["Inbox"];
        form.objectListView1.Items[1].Selected = true;
        Run("Search Tools", dir);
        Assert.Equal(new[] { form.objectListView1.Items[1].SubItems[1].Text }, Subjects());
    }

    [Fact]
    public void AnsweringNoKeepsWindowOpen()
    {
        Run("Close");
        Assert.True(form.Visible);
    }

    [Fact]
    public void Office365UploadsCheckedFoldersAfterSignIn()
    {
        Environment.SetEnvironmentVariable("EWS_URL", "file://" + dir);
        // The mailbox folder does not exist yet, so the single sign-in attempt fails and the
        // dialog is closed.
        Assert.Equal(1, Run("Export Office 365", "me", ""));
        Directory.CreateDirectory(dir + "/me");
        Run("Export Office 365", "me", "");
        // Inbox's a and b plus Deep's c; Sent stays unchecked.
        Assert.Equal(3, Directory.GetFiles(dir + "/me/box", "*.eml", SearchOption.AllDirectories).Length);
    }

    [Fact]
    public void GmailAppendsCheckedFoldersAfterLogin()
    {
        Environment.SetEnvironmentVariable("GMAIL_IMAP", "127.0.0.1:143");
        string user = Path.GetFileName(dir);
        // The first login uses a wrong password, so the error path is taken before the second pair
        // succeeds.
        Run("Gmail Migration", user, "wrong", user, "raldazo");
        ImapClient imap = new();
        imap.Connect("127.0.0.1", 143);
        imap.Authenticate(user, "raldazo");
        Assert.Equal(3, imap.GetFolders(imap.PersonalNamespaces[0]).Sum(f => { f.Status(StatusItems.Count); return f.Count; }));
    }
}
