/*
 * Base classes for input dialogs: Build lays out text boxes and one button that runs the
 * subclass's Work, which ends by calling Done. TreeDialog adds a recursive copy of the checked
 * tree folders into any target folder type.
 */
namespace RaldaZo;

public abstract class Dialog : Form
{
    protected internal TextBox[] boxes;

    protected void Build(string title, string button, int boxCount)
    {
        Text = title;
        boxes = Enumerable.Range(0, boxCount).Select(i => new TextBox { Dock = DockStyle.Bottom, UseSystemPasswordChar = i > 0 }).ToArray();
        Button run = new() { Text = button, Dock = DockStyle.Bottom };
        // Any exception from Work is shown under the dialog title, and the dialog stays open for
        // another try.
        run.Click += delegate { try { Work(); } catch (Exception ex) { MessageBox.Show(ex.Message, Text); } };
        Controls.AddRange(boxes);
        Controls.Add(run);
    }

    protected abstract void Work();

    protected void Done(int count) { MessageBox.Show(count + " messages written.", Text); Close(); }

    protected PersonalStorage Store(string name) => PersonalStorage.Create(Path.Combine(boxes[0].Text, name + ".pst"));

    protected static byte[] Mime(MapiMessage message) { MemoryStream mime = new(); message.Save(mime); return mime.ToArray(); }
}

public abstract class TreeDialog : Dialog
{
    public string tempPath, SoftwareAs, DestinationStoreName;
    public TreeView treeView;
    public List<TreeNode> FolderList;
    public ProductDetails pd;
    public List<sourceFileList> sourceFileListData;

    protected int Copy<T>(T to, Func<T, string, T> addFolder, Action<T, MapiMessage> addMessage, TreeNodeCollection nodes = null)
    {
        int count = 0;
        foreach (TreeNode node in nodes ?? treeView.Nodes)
        {
            // An unchecked node adds no folder, but its children are still walked and land in the
            // parent. For example, with Inbox and Deep checked and Sent unchecked, Copy returns 3
            // for a, b and c.
            T folder = node.Checked ? addFolder(to, node.Text) : to;
            if (node.Checked)
                foreach (MapiMessage m in ((FolderInfo)node.Tag).EnumerateMapiMessages()) { addMessage(folder, m); count++; }
            count += Copy(folder, addFolder, addMessage, node.Nodes);
        }
        return count;
    }
}
