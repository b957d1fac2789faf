/*
 * Copies the checked folders into a new .pst named after the source in the chosen folder; Done
 * runs only after the store is disposed.
 */
namespace RaldaZo;

public class SaveData : TreeDialog
{
    public string SourceFilePath;

    public SaveData() => Build("Save Data to folder", "Save", 1);

    protected override void Work()
    {
        int count;
        using (PersonalStorage store = Store(DestinationStoreName))
            count = Copy(store.RootFolder, (f, name) => f.AddSubFolder(name), (f, m) => f.AddMessage(m));
        Done(count);
    }
}
