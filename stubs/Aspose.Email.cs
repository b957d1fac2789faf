// Stand-in for Aspose.Email, a paid library: a store is a zip file of folders of .eml messages.
using System.IO.Compression;
using MimeKit;

namespace Aspose.Email { }
namespace Aspose.Email.Storage { }
namespace Aspose.Email.Storage.Mbox { }

namespace Aspose.Email.Mapi
{
    public class MapiMessage
    {
        internal MimeMessage mime;
        public string Subject => mime.Subject;
        public string SenderName => mime.From.ToString();
        public DateTime DeliveryTime => mime.Date.DateTime;
        public void Save(Stream stream) => mime.WriteTo(stream);
    }
}

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage : IDisposable
    {
        ZipArchive zip;
        public static PersonalStorage FromFile(string path) => new() { zip = ZipFile.OpenRead(path) };
        public static PersonalStorage Create(string path) => new() { zip = ZipFile.Open(path, ZipArchiveMode.Update) };
        public FolderInfo RootFolder => new() { zip = zip, prefix = "" };
        public void Dispose() => zip.Dispose();
    }

    public class FolderInfo
    {
        internal ZipArchive zip;
        internal string prefix;
        IEnumerable<string> Names => zip.Entries.Where(e => e.FullName.StartsWith(prefix)).Select(e => e.FullName.Substring(prefix.Length));
        public string DisplayName => Path.GetFileName(prefix.TrimEnd('/'));
        /// <summary>
        /// Every folder reports IPF.Note in this stub, while Aspose.Email gives each folder its own
        /// container class.
        /// </summary>
        public string ContainerClass => "IPF.Note";

        public IEnumerable<FolderInfo> GetSubFolders() =>
            Names.Where(n => n.Contains("/")).Select(n => n.Split('/')[0] + "/").Distinct().Select(n => new FolderInfo { zip = zip, prefix = prefix + n });

        public IEnumerable<MapiMessage> EnumerateMapiMessages() =>
            Names.Where(n => n.EndsWith(".eml") && !n.Contains("/")).Select(n => new MapiMessage { mime = MimeMessage.Load(zip.GetEntry(prefix + n).Open()) });

        public FolderInfo AddSubFolder(string name) =>
            new() { zip = zip, prefix = (zip.GetEntry(prefix + name + "/") ?? zip.CreateEntry(prefix + name + "/")).FullName };

        public void AddMessage(MapiMessage message) { using Stream s = zip.CreateEntry(prefix + zip.Entries.Count + ".eml").Open(); message.Save(s); }
    }
}
