/*
 * Discovers SharpShell servers in one assembly file using MEF. LoadServers builds an assembly
 * catalog for the file and asks a composition container for every ISharpShellServer export. Each
 * created instance is wrapped in a ServerEntry that keeps the path exactly as passed in. On any
 * failure it shows a warning box and returns the entries gathered before that point.
 */
namespace ServerManager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public static class ServerManagerApi
    {
        public static IEnumerable<ServerEntry> LoadServers(string path)
        {
            var servers = new List<ServerEntry>();
            try
            {
                //  Load the catalog and create a composition container
                var catalog = new AssemblyCatalog(Path.GetFullPath(path));
                var container = new CompositionContainer(catalog);

                //  Grab the SharpShell Exports and add them.
                var sharpShellServerExports = container.GetExports<SharpShell.ISharpShellServer>();
                // Reading Value creates each exported server, so a constructor that throws lands
                // in the catch below.
                foreach (var server in from sharpShellServerExport in sharpShellServerExports
                                       select sharpShellServerExport.Value)
                {
                    servers.Add(new ServerEntry
                    {
                        ServerName = server.DisplayName,
                        ServerPath = path,
                        ServerType = server.ServerType,
                        ClassId = server.ServerClsid,
                        Server = server
                    });
                }
            }
            catch (Exception)
            {
                // Every exception, whatever its cause, is reported as the file not being a
                // SharpShell server.
                MessageBox.Show("The file '" + Path.GetFileName(path) + "' is not a SharpShell Server.", "Warning");
            }

            return servers;
        }
    }
}
