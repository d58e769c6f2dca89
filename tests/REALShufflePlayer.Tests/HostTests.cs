/*
 * Exercises the shell extension's menu items and its install helpers by running real processes,
 * and checks how ServerManager loads servers and reports signatures. Player processes are found
 * and killed through /proc command lines, and each test that starts a player kills it again in a
 * finally block. Modal message boxes are reached by running the call that shows them on another
 * thread and closing the box from the test. The helper test points MONO_REGISTRY_PATH at a
 * directory tree, so registry keys are checked as folders.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>
    /// The shell extension's menu items, clicked through the example host as Explorer would;
    /// the install and uninstall helpers and ServerManager.
    /// </summary>
    public class HostTests
    {
        const string Host = "examples/ShellExtensionHost/bin/Debug/ShellExtensionHost.exe";

        /// <summary>The command lines of the running player processes, argument by argument.</summary>
        internal static string[][] Players()
        {
            // Each cmdline holds NUL-separated arguments: first the program running the assembly,
            // then the player's exe, then its own arguments, which is why callers Skip(2). Entries
            // that cannot be read give an empty array and are dropped by the Length check.
            return Directory.GetDirectories("/proc").Select(p => { try { return File.ReadAllText(Path.Combine(p, "cmdline")).TrimEnd('\0').Split('\0'); } catch (Exception) { return new string[0]; } })
                .Where(a => a.Length > 1 && a[1].EndsWith("REAL Shuffle Player.exe")).ToArray();
        }

        internal static void StopPlayers()
        {
            // Any process whose command line contains the exe name is killed; one whose command
            // line cannot be read is passed over.
            foreach (Process process in Process.GetProcesses().Where(p => { try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("REAL Shuffle Player.exe"); } catch (Exception) { return false; } }))
                process.Kill();
        }

        static string Run(string program, string arguments)
        {
            using (Process process = TestEnvironment.Start(program, arguments))
            {
                // Standard output is read to its end before WaitForExit, so a child that fills the
                // pipe is not left waiting on a reader that is itself waiting for the child to
                // exit.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        // The player the host starts keeps running, so the host's output is not collected.
        static void Click(string item, params string[] paths)
        {
            // Every path is wrapped in quotes so names with spaces or commas, such as My Songs or
            // Rock, Pop, arrive as single arguments.
            using (Process process = TestEnvironment.Start(Host, item + " " + string.Join(" ", paths.Select(p => "\"" + p + "\"")), false))
                process.WaitForExit();
        }

        [Fact]
        public void PlayStartsThePlayerWithTheSelectedPaths()
        {
            string music = TestEnvironment.Songs("a.flac");
            Directory.CreateDirectory(Path.Combine(music, "My Songs"));
            try
            {
                Click("play", Path.Combine(music, "a.flac"), Path.Combine(music, "My Songs"));
                Player.Wait(() => Players().Length == 1);
                // Play hands the paths to the player as its command line, file and folder both, in
                // the order selected.
                Assert.Equal(new[] { Path.Combine(music, "a.flac"), Path.Combine(music, "My Songs") }, Players()[0].Skip(2));
            }
            finally
            {
                StopPlayers();
            }
        }

        [Fact]
        public void AddStartsThePlayerAndSendsTheSupportedPathsOnThePlaylistChannel()
        {
            string music = TestEnvironment.Songs("a.flac", "c.flac");
            var listener = new XDMessaging.XDMessagingClient().Listeners.GetListenerForMode(XDMessaging.XDTransportMode.HighPerformanceUI);
            // The channel is registered before the click so that a message sent as soon as the
            // player is up is not lost.
            listener.RegisterChannel("HIGchannel");
            string received = null;
            listener.MessageReceived += (sender, e) => received = e.DataGram.Message;
            try
            {
                string[] paths = { Path.Combine(music, "a.flac"), Path.Combine(music, "notes.txt"), Path.Combine(music, "c.flac"), Path.Combine(music, "Rock, Pop") };
                Click("add", paths);
                Assert.Single(Players());
                Player.Wait(() => received != null);
                // notes.txt is left out while the folder is kept, and the remaining paths are
                // joined with pipes in their original order.
                Assert.Equal(paths[0] + "|" + paths[2] + "|" + paths[3], received);
            }
            finally
            {
                StopPlayers();
            }
        }

        [Fact]
        public void WithoutThePlayersFolderInTheRegistryEitherItemSaysSoAndStartsNothing()
        {
            TestEnvironment.InAgent(GetType(), nameof(NoPlayerFolder));
        }

        public static void NoPlayerFolder()
        {
            // The agent's own registry is empty, as before the installer has run.
            var extension = new REALShufflePlayerShellExtension.REALShufflePlayerShellExtension();
            extension.Initialize(new[] { Path.Combine(TestEnvironment.Songs("a.flac"), "a.flac") });
            foreach (ToolStripItem item in extension.QueryContextMenu().Items)
            {
                // PerformClick blocks until its message box is closed, so it runs on its own
                // thread while the test finds the box, closes it on the box's thread and expects
                // the click to return within a second.
                var click = new Thread(item.PerformClick);
                click.Start();
                Form box = null;
                Player.Wait(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated)) != null);
                box.Invoke(new Action(box.Close));
                Assert.True(click.Join(1000));
            }
            Assert.Empty(Players());
        }

        static string[] Keys(string registry)
        {
            // Keys are the tree's subfolders, made relative and lower-cased so checks ignore case;
            // for example <registry>/ClassesRoot/CLSID/{x} becomes /classesroot/clsid/{x}. A
            // missing tree has no keys.
            return Directory.Exists(registry) ? Directory.GetDirectories(registry, "*", SearchOption.AllDirectories).Select(d => d.Substring(registry.Length).ToLowerInvariant()).ToArray() : new string[0];
        }

        [Fact]
        public void TheHelpersInstallAndUninstallTheExtensionsKeys()
        {
            string registry = Path.Combine(TestEnvironment.Root, "helper-registry");
            // The variable is set in this process so that the helper processes started below use
            // this fresh tree.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            try
            {
                string installed = Run("REALShufflePlayerInstallHelper/src/REALShufflePlayerInstallHelper/bin/Debug/REALShufflePlayerInstallHelper.exe", "");
                Assert.Contains("browser stand-in: http://thanks.example/thankyou.html", installed);
                Assert.Contains("Server registered", installed);
                Assert.Contains("Server installed", installed);
                // The class key is the single entry under clsid with exactly three slashes, like
                // /classesroot/clsid/{x}; its subkeys have more.
                string clsid = Keys(registry).Single(k => k.StartsWith("/classesroot/clsid/{") && k.Count(c => c == '/') == 3);
                Assert.Contains(clsid + "/inprocserver32", Keys(registry));
                foreach (string type in new[] { "*", "allfilesystemobjects", "directory" })
                    Assert.Contains("/classesroot/" + type + "/shellex/contextmenuhandlers/realshuffleplayershellextension", Keys(registry));

                string uninstalled = Run("REALShufflePlayerUninstallHelper/src/REALShufflePlayerUninstallHelper/bin/Debug/REALShufflePlayerUninstallHelper.exe", "");
                Assert.Contains("browser stand-in: http://uninstall-feedback.example/why.html", uninstalled);
                Assert.Contains("Server uninstalled", uninstalled);
                Assert.DoesNotContain(clsid, Keys(registry));
                Assert.DoesNotContain(Keys(registry), k => k.EndsWith("realshuffleplayershellextension"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(TestEnvironment.Own, "registry"));
            }
        }

        [Fact]
        public void LoadServersWarnsAboutAFileThatIsNoServer()
        {
            string notes = Path.Combine(TestEnvironment.Songs(), "notes.txt");
            File.WriteAllText(notes, "no assembly");
            object servers = null;
            // LoadServers shows its warning modally, so it runs on a thread; the warning's text is
            // read from the message box's private msgbox_text field.
            var loader = new Thread(() => servers = ServerManager.ServerManagerApi.LoadServers(notes));
            loader.Start();
            Form box = null;
            Player.Wait(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated)) != null);
            Assert.Equal("The file 'notes.txt' is not a SharpShell Server.", box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            box.Invoke(new Action(box.Close));
            loader.Join();
            Assert.Empty((System.Collections.Generic.IEnumerable<ServerManager.ServerEntry>)servers);
        }

        [Fact]
        public void TheSecurityStatusTellsSignedFromUnsignedAssemblies()
        {
            // The core library's assembly serves as a signed example and the extension's own
            // assembly as an unsigned one.
            Assert.Equal("Signed", new ServerManager.ServerEntry { ServerPath = typeof(object).Assembly.Location }.GetSecurityStatus());
            Assert.Equal("Not Signed", new ServerManager.ServerEntry { ServerPath = typeof(REALShufflePlayerShellExtension.REALShufflePlayerShellExtension).Assembly.Location }.GetSecurityStatus());
        }
    }
}
