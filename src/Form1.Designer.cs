namespace RaldaZo;

partial class Form1
{
    private System.ComponentModel.IContainer components;
    internal TreeView treeView1 = new() { CheckBoxes = true, Dock = DockStyle.Left, Width = 200 };
    internal ListView objectListView1 = new() { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true };
    string tempPath = Path.GetTempPath(), SoftwareAs, SourceOSTPath, DestinationStoreName, folderClass, defaultusername, usertype;
    List<TreeNode> FolderList = new();
    List<sourceFileList> sourceFileListData;
    List<MapiMessage> tempMessageList;
    List<string> MailBoxList = new();
    ProductDetails pd = new();
    LicenseInfo lc = new();
    FolderInfo SelectedFolder;
    ExchangeService exchange_client;
    bool connecting_thread, visitedFilter;

    public Form1(string path)
    {
        Text = pd.pd_title;
        Width = 800;
        SoftwareAs = Path.GetExtension(path).TrimStart('.').ToUpper();
        SourceOSTPath = path;
        sourceFileListData = new() { new() { FilePath = path } };
        DestinationStoreName = Path.GetFileNameWithoutExtension(path);
        foreach (string column in new[] { "From", "Subject", "Date" }) objectListView1.Columns.Add(column, 190);
        objectListView1.ContextMenuStrip = new() { Items = { Item("Export Mail Items", exportMailItemsToolStripMenuItem_Click) } };
        treeView1.AfterSelect += (s, e) =>
        {
            SelectedFolder = (FolderInfo)e.Node.Tag;
            folderClass = SelectedFolder.ContainerClass;
            tempMessageList = SelectedFolder.EnumerateMapiMessages().ToList();
            objectListView1.Items.Clear();
            foreach (MapiMessage m in tempMessageList) objectListView1.Items.Add(new ListViewItem(new[] { m.SenderName, m.Subject, m.DeliveryTime.ToString() }));
        };
        MainMenuStrip = new() { Items = {
            new ToolStripMenuItem("File", null, Item("Save Data", saveDataToolStripMenuItem_Click), Item("Save Changed Files", saveChangedFilesToolStripMenuItem_Click),
                Item("Export Mail Items", exportMailItemsToolStripMenuItem_Click), Item("Search Tools", searchToolsToolStripMenuItem_Click),
                Item("Export Office 365", exportOffice365ToolStripMenuItem_Click), Item("Gmail Migration", gmailMigrationProcessToolStripMenuItem_Click),
                Item("Close", closeToolStripMenuItem_Click)),
            new ToolStripMenuItem("Help", null, Item("Help", helpToolStripMenuItem_Click), Item("Support", supportToolStripMenuItem_Click),
                Item("Support Center", supportCenterToolStripMenuItem_Click), Item("Deleting Files", deletingFilesToolStripMenuItem_Click),
                Item("Buy Now", buyNowToolStripMenuItem_Click), Item("Buy", buyNowToolStripMenuItem1_Click), Item("Buy New Version", bUY_NOW_FORNEW_VERSION_ToolStripMenuItem_Click)) } };
        Controls.AddRange(new Control[] { objectListView1, treeView1, MainMenuStrip });
        FormClosing += Form1_FormClosing;
        Fill(treeView1.Nodes, PersonalStorage.FromFile(path).RootFolder);
    }

    ToolStripMenuItem Item(string text, EventHandler handler) => new(text, null, handler);

    void Fill(TreeNodeCollection nodes, FolderInfo folder)
    {
        foreach (FolderInfo f in folder.GetSubFolders())
        {
            TreeNode node = nodes.Add(f.DisplayName, f.DisplayName);
            node.Checked = true;
            node.Tag = f;
            FolderList.Add(node);
            Fill(node.Nodes, f);
        }
    }

    void f_FormClosed() { }
    void f_FormEXportItemsClosed() { }
    void f_FormClosedOffice365() { }
    void f_FormClosedgmailmigration() { }

    void f_FormClosedLogin(object sender, FormClosedEventArgs e)
    {
        if (sender is not LoginOffice365 { DialogResult: DialogResult.OK } login) return;
        exchange_client = login.service;
        defaultusername = login.username;
        MailBoxList.Add(login.username);
        connecting_thread = true;
    }
}
