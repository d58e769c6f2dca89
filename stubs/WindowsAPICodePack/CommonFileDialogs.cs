// Stand-in for the Windows API Code Pack file dialogs: they hand on to the WinForms
// OpenFileDialog, FolderBrowserDialog and SaveFileDialog. Not the real library.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None, Ok, Cancel }

    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            ExtensionList = extensionList;
        }

        public string DisplayName { get; set; }
        public string ExtensionList { get; set; }
    }

    public class CommonOpenFileDialog
    {
        readonly List<string> fileNames = new List<string>();

        public string Title { get; set; }
        public bool IsFolderPicker { get; set; }
        public bool Multiselect { get; set; }
        public bool EnsureReadOnly { get; set; } // kept; WinForms has no counterpart
        public bool EnsureFileExists { get; set; }
        public bool EnsurePathExists { get; set; }
        public bool EnsureValidNames { get; set; }
        public string FileName { get { return fileNames.FirstOrDefault(); } }
        public IEnumerable<string> FileNames { get { return fileNames; } }

        // A folder picker chooses one folder (FolderBrowserDialog has no multiple selection).
        public CommonFileDialogResult ShowDialog()
        {
            fileNames.Clear();
            if (IsFolderPicker)
            {
                // Title becomes the FolderBrowserDialog's description text inside the window,
                // whereas the real Code Pack folder picker shows it as the window caption;
                // EnsurePathExists and the other Ensure settings are not passed on in this mode.
                using (FolderBrowserDialog d = new FolderBrowserDialog { Description = Title })
                {
                    if (d.ShowDialog() == DialogResult.OK && d.SelectedPath != "")
                        fileNames.Add(d.SelectedPath);
                }
            }
            else
            {
                using (OpenFileDialog d = new OpenFileDialog())
                {
                    d.Title = Title;
                    d.Multiselect = Multiselect;
                    d.CheckFileExists = EnsureFileExists;
                    d.CheckPathExists = EnsurePathExists;
                    d.ValidateNames = EnsureValidNames;
                    if (d.ShowDialog() == DialogResult.OK)
                        fileNames.AddRange(d.FileNames);
                }
            }
            return fileNames.Count > 0 ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
        }
    }

    public class CommonSaveFileDialog
    {
        public string Title { get; set; }
        public bool EnsurePathExists { get; set; }
        public bool EnsureValidNames { get; set; }
        public string DefaultExtension { get; set; }
        public string DefaultFileName { get; set; }
        public bool AlwaysAppendDefaultExtension { get; set; }
        public string InitialDirectory { get; set; }
        public List<CommonFileDialogFilter> Filters { get; } = new List<CommonFileDialogFilter>();
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            using (SaveFileDialog d = new SaveFileDialog())
            {
                d.Title = Title;
                d.CheckPathExists = EnsurePathExists;
                d.ValidateNames = EnsureValidNames;
                d.DefaultExt = (DefaultExtension ?? "").TrimStart('.');
                d.AddExtension = AlwaysAppendDefaultExtension;
                d.FileName = DefaultFileName;
                d.InitialDirectory = InitialDirectory;
                d.Filter = string.Join("|", Filters.Select(f => f.DisplayName + "|" + f.ExtensionList));
                if (d.ShowDialog() != DialogResult.OK)
                    return CommonFileDialogResult.Cancel;
                FileName = d.FileName;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
