namespace RaldaZo;

public class Office365 : Form
{
    public string tempPath, SoftwareAs, username, usertype, Plan, DestinationStoreName;
    public TreeView treeView;
    public List<TreeNode> FolderList;
    public ExchangeService exservices;
    public bool connecting_thread;
    public List<string> MailBoxList;
    public ProductDetails pd;
    public List<sourceFileList> sourceFileListData;
}
