/*
 * Writes the list rows the user selected into a new .pst in the chosen folder, then reports how
 * many rows were selected.
 */
namespace RaldaZo;

public class RightExportItems : Dialog
{
    public string tempPath, folderClass, SoftwareAs, SourceOSTPath, DestinationStoreName;
    public ListView objectListView1;
    public List<MapiMessage> tempMessageList;
    public ProductDetails pd;
    public FolderInfo SelectedFolder;

    public RightExportItems() => Build("Export to folder", "Export", 1);

    protected override void Work()
    {
        using (PersonalStorage store = Store(DestinationStoreName))
            foreach (int i in objectListView1.SelectedIndices) store.RootFolder.AddSubFolder(DestinationStoreName).AddMessage(tempMessageList[i]);
        Done(objectListView1.SelectedIndices.Count);
    }
}
