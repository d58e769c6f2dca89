/*
 * Builds a MEF catalog from one assembly file and turns each exported ISharpShellServer into a
 * ServerEntry holding its name, type, CLSID, instance and the path as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Windows.Forms;
using SharpShell.ServerRegistration;
using SharpShell;

namespace ServerManager
{
    public static class ServerManagerApi
    {
        public static IEnumerable<ServerEntry> LoadServers(string path)
        {
            var serverEntryList = new List<ServerEntry>();

            try
            {
                // GetFullPath resolves a relative path before MEF loads it, while the entries keep
                // the caller's original string.
                var catalog = new AssemblyCatalog(Path.GetFullPath(path));
                var container = new CompositionContainer(catalog);

                //  Get all the exports.
                var exports = container.GetExports<ISharpShellServer>();

                //  Create server entries from all the exports.
                foreach (var server in exports.Select(st => st.Value))
                {
                    serverEntryList.Add(new ServerEntry()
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
                // Any failure, such as a bad path, an unloadable file or a failing export, shows
                // this warning and falls through to return the entries gathered so far, possibly
                // none.
                MessageBox.Show("The file '" + Path.GetFileName(path) + "' is not a SharpShell Server.", "Warning");
            }
            return serverEntryList;
        }
    }
}
