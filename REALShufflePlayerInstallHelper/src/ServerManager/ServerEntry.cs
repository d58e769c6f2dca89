using System;
using System.Reflection;
using SharpShell;

namespace ServerManager
{
    /// <summary>
    /// Describes a shell extension server registration.
    /// </summary>
    public class ServerEntry
    {
        /// <summary>
        /// Gets or sets the name of the server.
        /// </summary>
        /// <value>
        /// The name of the server.
        /// </value>
        public string ServerName { get; set; }
        /// <summary>
        /// Gets or sets the server path.
        /// </summary>
        /// <value>
        /// The server path.
        /// </value>
        public string ServerPath { get; set; }
        /// <summary>
        /// Gets or sets the type of the server.
        /// </summary>
        /// <value>
        /// The type of the server.
        /// </value>
        public ServerType ServerType { get; set; }
        /// <summary>
        /// Gets or sets the server CLSID/GUID.
        /// </summary>
        /// <value>
        /// The server CLSID.
        /// </value>
        public Guid ClassId { get; set; }
        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        public ISharpShellServer Server { get; set; }

        /// <summary>
        /// Signed means only that the assembly at ServerPath carries a public key, that is, it is
        /// strong-named; the key itself is not checked. GetAssemblyName throws for a missing or
        /// non-assembly file, and that is not caught here.
        /// </summary>
        public string GetSecurityStatus()
        {
            AssemblyName assemblyName = AssemblyName.GetAssemblyName(ServerPath);

            //
            // getting the public key of the assembly
            //
            byte[] publicKey = assemblyName.GetPublicKey();
            // A null key and a zero-length key both count as unsigned.
            if (publicKey == null || publicKey.Length <= 0) return "Not Signed";

            return "Signed";
        }
    }
}
