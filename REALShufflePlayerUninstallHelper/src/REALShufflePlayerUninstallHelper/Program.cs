/*
 * Removes the context menu shell extension that sits beside this executable. Main first opens a
 * feedback page. It then loads every SharpShell server exported by
 * REALShufflePlayerShellExtension.dll through ServerManagerApi.LoadServers. For each server it
 * unregisters and then uninstalls it, using the registration type that matches the operating
 * system's bitness. IsMachineAdministrator decides how the page is opened.
 */
namespace REALShufflePlayerUninstallHelper
{
    using ServerManager;
    using SharpShell.ServerRegistration;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Security.Principal;

    internal class Program
    {
        private static void Main(string[] args)
        {
            Console.WriteLine("Please wait while the context menu shell extension is uninstalling");
            Console.WriteLine("Why");

            // Administrators get the page opened in Internet Explorer by name, while other users
            // get it through the shell's default handler for the address.
            if (IsMachineAdministrator())
            {
                Process.Start("iexplore", "http://uninstall-feedback.example/why.html");
            }
            else
            {
                Process.Start("http://uninstall-feedback.example/why.html");
            }
            // The DLL path comes from this executable's folder, not the working directory, so the
            // helper must sit next to the extension. If loading fails, LoadServers shows a warning
            // and returns an empty list, and this loop does nothing.
            foreach (ServerEntry entry in ServerManagerApi.LoadServers(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\REALShufflePlayerShellExtension.dll"))
            {
                // This checks the bitness of the operating system, not of the process, so a 32-bit
                // helper on 64-bit Windows still uses OS64Bit.
                if (Environment.Is64BitOperatingSystem)
                {
                    Console.WriteLine("------------------------------------------------------");
                    Console.WriteLine("Windows 64bit detected");
                    // For each server, unregistration runs first and uninstallation second, with
                    // the same registration type.
                    ServerRegistrationManager.UnregisterServer(entry.Server,
                    SharpShell.ServerRegistration.RegistrationType.OS64Bit);
                    Console.WriteLine("Server unregistered");
                    ServerRegistrationManager.UninstallServer(entry.Server,
                   SharpShell.ServerRegistration.RegistrationType.OS64Bit);
                    Console.WriteLine("Server uninstalled");
                }
                else
                {
                    Console.WriteLine("------------------------------------------------------");
                    Console.WriteLine("Windows 32bit detected");
                    ServerRegistrationManager.UnregisterServer(entry.Server,
                       SharpShell.ServerRegistration.RegistrationType.OS32Bit);
                    Console.WriteLine("Server unregistered");
                    ServerRegistrationManager.UninstallServer(entry.Server,
                      SharpShell.ServerRegistration.RegistrationType.OS32Bit);
                    Console.WriteLine("Server uninstalled");
                }
            }
        }

        /// <summary>
        /// Returns true only when the current Windows identity is in the built-in Administrators
        /// role. Any exception while checking is printed and treated as not an administrator.
        /// </summary>
        public static bool IsMachineAdministrator()
        {
            try
            {
                WindowsIdentity user = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(user);
                if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Couldn't determine user account status:  " + e.Message);
                return false;
            }
            return true;
        }

    }
}
