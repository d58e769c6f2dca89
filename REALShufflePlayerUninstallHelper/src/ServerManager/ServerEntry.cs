/*
 * Holds one SharpShell server found in an assembly, with its display name, class id, type and
 * source path. It can also report whether that assembly file carries a public key.
 */
namespace ServerManager
{
    using SharpShell;
    using System;
    using System.Reflection;

    public class ServerEntry
    {
        public string ServerName { get; set; }

        public SharpShell.ISharpShellServer Server { get; set; }

        public Guid ClassId { get; set; }

        public string ServerPath { get; set; }

        public SharpShell.ServerType ServerType { get; set; }

        public string GetSecurityStatus()
        {
            AssemblyName assemblyName = AssemblyName.GetAssemblyName(ServerPath);
            byte[] publicKey = assemblyName.GetPublicKey();

            // A missing or empty public key means the assembly has no strong name, so the result
            // is "Not Signed".
            if (publicKey == null || publicKey.Length <= 0)
            {
                return "Not Signed";
            }
            return "Signed";
        }
    }
}
