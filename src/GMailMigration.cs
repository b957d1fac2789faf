namespace RaldaZo;

public class GMailMigration : Form
{
    public string tempPath, SoftwareAs, Plan, DestinationStoreName;
    public TreeView treeView;
    public List<TreeNode> FolderList;
    public ProductDetails pd;
    public List<sourceFileList> sourceFileListData;
}
