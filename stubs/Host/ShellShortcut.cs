// Stand-in for Windows shell links (.lnk, IShellLink): a link file at the given path that records
// its target (Path) and its icon (IconPath), one "name=value" line each; a link that exists is read back.
using System.IO;
using System.Text;

namespace ElbeTix
{
    public interface IShellShortcut
    {
        string Path { get; set; }
        string IconPath { get; set; }
        void Save();
    }

    public class ShellShortcut : IShellShortcut
    {
        private string linkPath;

        public ShellShortcut(string linkPath)
        {
            this.linkPath = linkPath;
            Path = string.Empty;
            IconPath = string.Empty;
            if (File.Exists(linkPath))
            {
                foreach (string line in File.ReadAllLines(linkPath, Encoding.UTF8))
                {
                    if (line.StartsWith("Path="))
                    {
                        Path = line.Substring(5);
                    }
                    else if (line.StartsWith("IconPath="))
                    {
                        IconPath = line.Substring(9);
                    }
                }
            }
        }

        public string Path { get; set; }

        public string IconPath { get; set; }

        public void Save()
        {
            File.WriteAllLines(linkPath, new string[] { "Path=" + Path, "IconPath=" + IconPath }, Encoding.UTF8);
        }
    }

    /// <summary>
    /// the Unicode link, for paths with multi-byte characters
    /// </summary>
    public class ShellShortcutW : ShellShortcut
    {
        public ShellShortcutW(string linkPath) : base(linkPath)
        {
        }
    }
}
