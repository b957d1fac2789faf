/*
 * Opens the file named by the first argument, or else one picked in a file dialog; cancelling the
 * dialog exits.
 */
namespace RaldaZo;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        OpenFileDialog open = new() { Filter = "Outlook data files|*.ost;*.pst" };
        if (args.Length > 0 || open.ShowDialog() == DialogResult.OK) Application.Run(new Form1(args.Length > 0 ? args[0] : open.FileName));
    }
}
