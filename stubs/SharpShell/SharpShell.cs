// Stand-in for the SharpShell framework (not the real one). A context-menu server is exported
// through MEF as ISharpShellServer, gets the host's selection through Initialize and hands the
// host its menu through QueryContextMenu; ServerRegistrationManager writes and removes the
// registry keys that register and install a server.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using SharpShell.Attributes;

namespace SharpShell
{
    public enum ServerType
    {
        None,
        ShellContextMenu
    }

    public interface ISharpShellServer
    {
        string DisplayName { get; }
        ServerType ServerType { get; }
        Guid ServerClsid { get; }
    }
}

namespace SharpShell.Attributes
{
    public enum AssociationType
    {
        AllFiles,
        AllFilesAndFolders,
        Directory
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class COMServerAssociationAttribute : Attribute
    {
        public COMServerAssociationAttribute(AssociationType associationType)
        {
            AssociationType = associationType;
        }

        public AssociationType AssociationType { get; private set; }
    }
}

namespace SharpShell.SharpContextMenu
{
    [InheritedExport(typeof(ISharpShellServer))]
    public abstract class SharpContextMenu : ISharpShellServer
    {
        public string DisplayName { get { return GetType().Name; } }
        public ServerType ServerType { get { return ServerType.ShellContextMenu; } }
        // The class's [Guid], else one derived from its full name so that it stays the same.
        public Guid ServerClsid
        {
            get
            {
                var guidAttribute = (GuidAttribute)Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute));
                if (guidAttribute != null)
                    return new Guid(guidAttribute.Value);
                using (var md5 = MD5.Create())
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(GetType().FullName)));
            }
        }

        /// <summary>The full paths of the items selected in the host.</summary>
        protected IEnumerable<string> SelectedItemPaths { get; private set; }

        protected abstract bool CanShowMenu();
        protected abstract ContextMenuStrip CreateMenu();

        /// <summary>The host hands over its selection before it asks for the menu.</summary>
        public void Initialize(IEnumerable<string> selectedItemPaths)
        {
            SelectedItemPaths = selectedItemPaths.ToList();
        }

        /// <summary>The menu to show for the selection, or null when the server shows none.</summary>
        public ContextMenuStrip QueryContextMenu()
        {
            return CanShowMenu() ? CreateMenu() : null;
        }
    }
}

namespace SharpShell.ServerRegistration
{
    public enum RegistrationType
    {
        OS32Bit,
        OS64Bit
    }

    public static class ServerRegistrationManager
    {
        const string Approved = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved";

        /// <summary>Registers the COM class of the server under CLSID.</summary>
        public static void InstallServer(ISharpShellServer server, RegistrationType registrationType, bool codeBase)
        {
            Type type = server.GetType();
            using (RegistryKey classes = Classes(registrationType))
            using (RegistryKey clsid = classes.CreateSubKey(@"CLSID\" + server.ServerClsid.ToString("B")))
            using (RegistryKey inproc = clsid.CreateSubKey("InprocServer32"))
            {
                clsid.SetValue(null, server.DisplayName);
                inproc.SetValue(null, "mscoree.dll");
                inproc.SetValue("ThreadingModel", "Both");
                inproc.SetValue("Class", type.FullName);
                inproc.SetValue("Assembly", type.Assembly.FullName);
                if (codeBase)
                    inproc.SetValue("CodeBase", new Uri(type.Assembly.Location).AbsoluteUri);
            }
        }

        /// <summary>Removes what InstallServer wrote.</summary>
        public static void UninstallServer(ISharpShellServer server, RegistrationType registrationType)
        {
            using (RegistryKey classes = Classes(registrationType))
                classes.DeleteSubKeyTree(@"CLSID\" + server.ServerClsid.ToString("B"), false);
        }

        /// <summary>Adds the server as a context-menu handler for each of its associations and approves it.</summary>
        public static void RegisterServer(ISharpShellServer server, RegistrationType registrationType)
        {
            using (RegistryKey classes = Classes(registrationType))
                foreach (string handler in HandlerKeys(server))
                    using (RegistryKey key = classes.CreateSubKey(handler))
                        key.SetValue(null, server.ServerClsid.ToString("B"));
            using (RegistryKey approved = Registry.LocalMachine.CreateSubKey(Approved))
                approved.SetValue(server.ServerClsid.ToString("B"), server.DisplayName);
        }

        /// <summary>Removes what RegisterServer wrote.</summary>
        public static void UnregisterServer(ISharpShellServer server, RegistrationType registrationType)
        {
            using (RegistryKey classes = Classes(registrationType))
                foreach (string handler in HandlerKeys(server))
                    classes.DeleteSubKeyTree(handler, false);
            using (RegistryKey approved = Registry.LocalMachine.CreateSubKey(Approved))
                approved.DeleteValue(server.ServerClsid.ToString("B"), false);
        }

        // HKEY_CLASSES_ROOT as seen by a 32-bit or a 64-bit Explorer.
        static RegistryKey Classes(RegistrationType registrationType)
        {
            return RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot,
                registrationType == RegistrationType.OS64Bit ? RegistryView.Registry64 : RegistryView.Registry32);
        }

        static IEnumerable<string> HandlerKeys(ISharpShellServer server)
        {
            foreach (COMServerAssociationAttribute association in server.GetType().GetCustomAttributes(typeof(COMServerAssociationAttribute), true))
            {
                string className = association.AssociationType == AssociationType.AllFiles ? "*"
                    : association.AssociationType == AssociationType.Directory ? "Directory" : "AllFilesystemObjects";
                yield return className + @"\shellex\ContextMenuHandlers\" + server.DisplayName;
            }
        }
    }
}
