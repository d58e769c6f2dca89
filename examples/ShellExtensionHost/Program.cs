// Example host for the shell extension: does Explorer's part and no more. It writes the player
// path the installer would have written, hands the selected paths to the extension, shows the
// captions of the menu the extension builds and clicks the chosen item.
// Usage: ShellExtensionHost.exe play|add|none <file or folder> ...
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ShellExtensionHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            string here = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string playerFolder = Path.GetFullPath(Path.Combine(here, "../../../../REALShufflePlayer/src/bin/Debug")) + Path.DirectorySeparatorChar;
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\GALNOREL Company AG\REAL Shuffle Player", "Path", playerFolder);

            var extension = new REALShufflePlayerShellExtension.REALShufflePlayerShellExtension();
            extension.Initialize(args.Skip(1).Select(Path.GetFullPath));
            ContextMenuStrip menu = extension.QueryContextMenu();
            if (menu == null)
            {
                Console.WriteLine("no menu");
                return 1;
            }
            foreach (ToolStripItem item in menu.Items)
                Console.WriteLine(item.Text);

            // The play item comes first, the add item second.
            int chosen = args[0] == "play" ? 0 : args[0] == "add" ? 1 : -1;
            if (chosen >= 0)
                menu.Items[chosen].PerformClick();
            return 0;
        }
    }
}
