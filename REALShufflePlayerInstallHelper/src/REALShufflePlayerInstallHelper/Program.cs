/*
 * Console entry point that prints a notice, opens a thank-you web page, then registers and
 * installs each SharpShell server exported by the shell extension DLL that sits beside the
 * executable. The page opens through a named browser process when the user holds the Administrator
 * role, and through the default handler otherwise. The registration type follows the operating
 * system's bitness, not the bitness of this process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using ServerManager;
using SharpShell.ServerRegistration;

namespace REALShufflePlayerInstallHelper
{
    class Program
    {
        static void Main(string[] args)
        {
            System.Console.WriteLine("Please wait while the context menu shell extension is installing");
            System.Console.WriteLine("Thank you");

            // The role check only chooses how the page opens; the registration below runs in both
            // cases.
            if (IsMachineAdministrator())
            {
                System.Diagnostics.Process.Start("iexplore", "http://thanks.example/thankyou.html");
            }
            else
            {
                System.Diagnostics.Process.Start("http://thanks.example/thankyou.html");
            }


            // The DLL path comes from the executable's own folder, so it does not depend on the
            // working directory; if loading fails, LoadServers returns an empty or partial list
            // and the loop installs only what it holds.
            var servers = ServerManagerApi.LoadServers(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\REALShufflePlayerShellExtension.dll");
            foreach (var server in servers)
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    System.Console.WriteLine("------------------------------------------------------");
                    System.Console.WriteLine("Windows 64bit detected");

                    // In both branches RegisterServer runs before InstallServer for each server.
                    ServerRegistrationManager.RegisterServer(server.Server, RegistrationType.OS64Bit);
                    System.Console.WriteLine("Server registered");
                    ServerRegistrationManager.InstallServer(server.Server, RegistrationType.OS64Bit, true);
                    System.Console.WriteLine("Server installed");
                }
                else
                {
                    System.Console.WriteLine("------------------------------------------------------");
                    System.Console.WriteLine("Windows 32bit detected");

                    ServerRegistrationManager.RegisterServer(server.Server,RegistrationType.OS32Bit);
                    System.Console.WriteLine("Server registered");
                    ServerRegistrationManager.InstallServer(server.Server, RegistrationType.OS32Bit, true);
                    System.Console.WriteLine("Server installed");
                }

            }
        }

        /// <summary>
        /// Returns true only when the current Windows identity is in the built-in Administrators
        /// role; an exception while checking is printed and treated as false.
        /// </summary>
        public static bool IsMachineAdministrator()
        {
            try
            {
                var identity = WindowsIdentity.GetCurrent();
                var principal = new WindowsPrincipal(identity);
                if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Couldn't determine user account status:  " + e.Message);
                return false;
            }

            return true;
        }
    }
}
