// Stand-in for the BrendanGrant FileAssociation helper: reads and writes the file type keys
// under HKEY_CLASSES_ROOT through Microsoft.Win32.Registry. Not the real library.
using Microsoft.Win32;

namespace BrendanGrant.Helpers.FileAssociation
{
    // HKCR\<extension>, whose default value names the ProgID.
    public class FileAssociationInfo
    {
        readonly string extension;

        public FileAssociationInfo(string extension)
        {
            this.extension = extension;
        }

        public bool Exists
        {
            get { using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(extension)) return k != null; }
        }

        public string ProgID
        {
            get { using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(extension)) return (string)k.GetValue(""); }
        }

        public void Delete()
        {
            Registry.ClassesRoot.DeleteSubKeyTree(extension);
        }
    }

    // HKCR\<progId>.
    public class ProgramAssociationInfo
    {
        readonly string progId;

        public ProgramAssociationInfo(string progId)
        {
            this.progId = progId;
        }

        public bool Exists
        {
            get { using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(progId)) return k != null; }
        }

        public ProgramIcon DefaultIcon
        {
            get { return new ProgramIcon(progId + "\\DefaultIcon"); }
        }
    }

    // The default value of HKCR\<progId>\DefaultIcon.
    public class ProgramIcon
    {
        readonly string key;

        internal ProgramIcon(string key)
        {
            this.key = key;
        }

        public string Path
        {
            get { using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(key)) return k == null ? null : (string)k.GetValue(""); }
            set { using (RegistryKey k = Registry.ClassesRoot.CreateSubKey(key)) k.SetValue("", value); }
        }
    }
}
