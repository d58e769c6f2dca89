using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace REALShufflePlayer.Tests
{
    /// <summary>
    /// One folder for the whole test run, made by the test process and handed to the agents it
    /// starts (RSP_ROOT): the test songs, and the folder the stand-in web server serves from. Each
    /// agent gets its own settings, data and registry folders.
    /// </summary>
    static class TestEnvironment
    {
        public static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        public static readonly string Root = Environment.GetEnvironmentVariable("RSP_ROOT") ?? Path.Combine(Path.GetTempPath(), "rsp-tests-" + Process.GetCurrentProcess().Id);
        // The program a test restarts keeps the folders of the agent it replaces.
        public static readonly string Own = Environment.GetEnvironmentVariable("RSP_OWN") ?? Path.Combine(Root, "run-" + Process.GetCurrentProcess().Id);
        public static readonly string AppData = Path.Combine(Own, "config", "REAL Shuffle Player");
        public static readonly string Server = Path.Combine(Root, "server");
        static readonly string songs = Path.Combine(Root, "songs");
        static Process server;

        static TestEnvironment()
        {
            Environment.SetEnvironmentVariable("RSP_OWN", Own);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Own, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Own, "data"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Own, "registry"));
            if (Environment.GetEnvironmentVariable("RSP_ROOT") != null)
                return;
            Environment.SetEnvironmentVariable("RSP_ROOT", Root);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Repo, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Directory.CreateDirectory(Server);
            File.WriteAllText(Path.Combine(Server, "version.info"), "1.0");
            File.WriteAllText(Path.Combine(Server, "EN-changelog.info"), "Version 1.1: new themes");
            File.WriteAllText(Path.Combine(Server, "DE-changelog.info"), "Version 1.1: neue Themes");
            int port = FreePort();
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Repo, "stubs/server/server.py") + "\" " + port + " \"" + Server + "\"") { UseShellExecute = false, RedirectStandardError = true });
            server.ErrorDataReceived += delegate { };
            server.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += delegate { try { server.Kill(); } catch (Exception) { } };
            // The test host runs the tests in an AppDomain of their own and unloads it at the end.
            AppDomain.CurrentDomain.DomainUnload += delegate { try { server.Kill(); } catch (Exception) { } };
            for (int i = 0; i < 50 && !Listening(port); i++)
                Thread.Sleep(100);

            Directory.CreateDirectory(songs);
            Song("a.flac", 4, "Alpha", "Ann", "First", true);
            Song("b.flac", 4, "Beta", "Ben", "Second", false);
            Song("c.flac", 4, null, null, null, false);
            Song("long.flac", 30, "Long", "Lena", "Third", false);
        }

        /// <summary>A stand-in web server of this agent's own, whose requests are logged.</summary>
        public static Process OwnServer(System.Text.StringBuilder log)
        {
            int port = FreePort();
            Process own = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Repo, "stubs/server/server.py") + "\" " + port + " \"" + Server + "\"") { UseShellExecute = false, RedirectStandardError = true });
            own.ErrorDataReceived += (sender, e) => { lock (log) log.AppendLine(e.Data); };
            own.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += delegate { try { own.Kill(); } catch (Exception) { } };
            for (int i = 0; i < 50 && !Listening(port); i++)
                Thread.Sleep(100);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            return own;
        }

        /// <summary>
        /// Runs a test body (a public static method of a test class) in an agent process; fails
        /// with the agent's output when the body fails, else returns that output.
        /// </summary>
        public static string InAgent(Type type, string body, params string[] arguments)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestAgent.exe") + "\" " + string.Join(" ", arguments.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            info.EnvironmentVariables["RSP_TEST"] = type.Name + "." + body;
            info.EnvironmentVariables.Remove("RSP_OWN");
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process agent = Process.Start(info))
            {
                var errors = new System.Text.StringBuilder();
                agent.ErrorDataReceived += (sender, e) => errors.AppendLine(e.Data);
                agent.BeginErrorReadLine();
                string output = agent.StandardOutput.ReadToEnd();
                Assert.True(agent.WaitForExit(180000), "the agent did not end");
                Assert.True(agent.ExitCode == 0, output + errors);
                return output;
            }
        }

        static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void Song(string name, int seconds, string title, string artist, string album, bool cover)
        {
            string path = Path.Combine(songs, name);
            Process.Start(new ProcessStartInfo("sox", "-n -r 44100 -c 2 \"" + path + "\" synth " + seconds + " sine 440") { UseShellExecute = false }).WaitForExit();
            if (title == null)
                return;
            TagLib.File file = TagLib.File.Create(path);
            file.Tag.Title = title;
            file.Tag.Performers = new[] { artist };
            file.Tag.Album = album;
            if (cover)
            {
                using (var bitmap = new System.Drawing.Bitmap(64, 64))
                using (var png = new MemoryStream())
                {
                    using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                        graphics.Clear(System.Drawing.Color.Orange);
                    bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    file.Tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(png.ToArray())) };
                }
            }
            file.Save();
        }

        /// <summary>A fresh folder holding copies of the named test songs.</summary>
        public static string Songs(params string[] names)
        {
            string folder = Path.Combine(Root, "music", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string name in names)
                File.Copy(Path.Combine(songs, name), Path.Combine(folder, name));
            return folder;
        }

        /// <summary>Runs a program of the repository with Mono, as the README's start commands do.</summary>
        public static Process Start(string program, string arguments, bool output = true)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Repo, program) + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = output
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }
    }

    /// <summary>
    /// The real player, started through Program.Main on its own UI thread, as a user starts it.
    /// Its private members are reached by name.
    /// </summary>
    sealed class Player : IDisposable
    {
        public static readonly Assembly Program = typeof(REAL_Shuffle_Player.Form1).Assembly;
        public readonly REAL_Shuffle_Player.Form1 Form;
        readonly Thread ui;
        static Exception failure;

        static Player()
        {
            RuntimeHelpers.RunClassConstructor(typeof(TestEnvironment).TypeHandle);
        }

        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)Program.GetType("REAL_Shuffle_Player.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>Lets the test change the settings, then starts the player.</summary>
        public Player(Action<ApplicationSettingsBase> settings = null)
        {
            settings?.Invoke(Settings);
            // Skips the single-instance mutex for this start, as the language switch does.
            Settings["singleInstance"] = false;
            Settings.Save();

            REAL_Shuffle_Player.Form1 found = null;
            ui = new Thread(() =>
            {
                Application.ThreadException += (sender, e) => failure = failure ?? e.Exception;
                try { Program.GetType("REAL_Shuffle_Player.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null); }
                catch (Exception e) { failure = failure ?? e; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Wait(() => (found = Application.OpenForms.OfType<REAL_Shuffle_Player.Form1>().LastOrDefault()) != null && found.IsHandleCreated);
            Form = found;
            Wait(() => Do(() => Get<ComboBox>("comboBox1").Items.Count > 0));
        }

        public static void Wait(Func<bool> condition, int seconds = 20, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !condition(); Thread.Sleep(50))
                Assert.True(DateTime.Now < end, "timed out waiting at " + Path.GetFileName(file) + ":" + line + (failure != null ? ": " + failure : ""));
        }

        /// <summary>Runs on the UI thread and waits for the result.</summary>
        public T Do<T>(Func<T> action)
        {
            return (T)Form.Invoke(action);
        }

        public void Do(Action action)
        {
            Form.Invoke(action);
        }

        /// <summary>Runs on the UI thread without waiting, for actions that open a modal dialog.</summary>
        public void Post(Action action)
        {
            Form.BeginInvoke(action);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(REAL_Shuffle_Player.Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(REAL_Shuffle_Player.Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, value);
        }

        public object Call(string method, params object[] arguments)
        {
            MethodInfo info = typeof(REAL_Shuffle_Player.Form1).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .First(m => m.Name == method && m.GetParameters().Length == arguments.Length);
            return info.Invoke(Form, arguments);
        }

        /// <summary>Raises a handler the way its control does, with empty event data.</summary>
        public void Raise(string handler)
        {
            Do(() => Call(handler, Form, EventArgs.Empty));
        }

        /// <summary>Raises a handler that opens a modal dialog, without waiting for it.</summary>
        public void Open(string handler)
        {
            Post(() => Call(handler, Form, EventArgs.Empty));
        }

        /// <summary>Waits for a dialog window of that caption and clicks the named button in it.</summary>
        public void Click(string caption, string button)
        {
            Button target = null;
            Wait(() => Do(() =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f != Form && f.Text == caption);
                target = dialog?.Controls.Find(button, true).OfType<Button>().FirstOrDefault()
                    ?? dialog?.Controls.OfType<Control>().SelectMany(Descendants).OfType<Button>().FirstOrDefault(b => b.Text == button);
                return target != null;
            }));
            Post(() => target.PerformClick());
        }

        /// <summary>Once every dialog has closed, the About item opens the About window, which is then closed.</summary>
        public void AboutOpens()
        {
            Wait(() => Get<bool>("focus") && Do(() => Application.OpenForms.Cast<Form>().All(f => f == Form || !f.Visible)));
            Raise("überToolStripMenuItem_Click");
            Assert.Single(Do(() => Application.OpenForms.OfType<REAL_Shuffle_Player.About>().Where(f => f.Visible).ToArray()));
            Click("REAL Shuffle Player", "OK");
            Wait(() => Get<bool>("focus"));
        }

        /// <summary>Waits for a message box and returns its text after closing it.</summary>
        public string MessageBoxText()
        {
            Form box = null;
            Wait(() => Do(() => (box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm")) != null));
            string text = Do(() => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            Post(() => box.Close());
            return text;
        }

        /// <summary>Answers the open file dialog with the given paths (quoted when several).</summary>
        public void ChooseFiles(string title, params string[] paths)
        {
            ComboBox name = null;
            Button open = null;
            Wait(() => Do(() =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text == title);
                name = dialog?.Controls.OfType<Control>().SelectMany(Descendants).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                open = dialog?.Controls.OfType<Control>().SelectMany(Descendants).OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
                return name != null && open != null;
            }));
            Thread.Sleep(500);
            Do(() => name.Text = paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(p => "\"" + p + "\"")));
            Post(() => open.PerformClick());
        }

        /// <summary>Answers Mono's folder dialog by selecting the folder in its tree.</summary>
        public void ChooseFolder(string folder)
        {
            TreeView tree = null;
            Wait(() => Do(() => (tree = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text == "Browse For Folder")
                .SelectMany(f => f.Controls.OfType<Control>().SelectMany(Descendants)).OfType<TreeView>().FirstOrDefault()) != null));
            Do(() =>
            {
                TreeNodeCollection nodes = tree.Nodes;
                for (bool deeper = true; deeper;)
                {
                    deeper = false;
                    foreach (TreeNode n in nodes)
                    {
                        string tag = n.Tag as string ?? "";
                        if (tag == folder)
                        {
                            tree.SelectedNode = n;
                            return;
                        }
                        if (tag == "Desktop://" || tag == "MyComputer://" || tag == "/" || folder.StartsWith(tag + "/"))
                        {
                            n.Expand();
                            nodes = n.Nodes;
                            deeper = true;
                            break;
                        }
                    }
                }
            });
            Click("Browse For Folder", "OK");
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.OfType<Control>().SelectMany(Descendants));
        }

        /// <summary>Adds songs of a folder as the playlist channel does, and waits for their tags.</summary>
        public void Add(string folder, params string[] names)
        {
            Do(() => Call("listener_MessageReceived", null, new XDMessaging.XDMessageEventArgs(new XDMessaging.Entities.DataGram("HIGchannel", string.Join("|", names.Select(n => Path.Combine(folder, n)))))));
            WaitForTags();
        }

        /// <summary>Right-clicks a row of a list (selecting only that row; a row past the last one is the empty space below) and clicks the menu item whose text starts so.</summary>
        public void ContextMenu(string list, int row, string item)
        {
            Do(() =>
            {
                ListView view = Get<ComponentOwl.BetterListView.BetterListView>(list);
                foreach (ListViewItem i in view.Items)
                    i.Selected = i.Index == row;
                System.Drawing.Rectangle bounds = row < view.Items.Count ? view.Items[row].Bounds : new System.Drawing.Rectangle(0, view.ClientSize.Height - 10, 0, 0);
                Call("listBox_MouseUp", view, new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 5, bounds.Y + bounds.Height / 2, 0));
            });
            ContextMenuStrip menu = Do(() => Get<ContextMenuStrip>("menu"));
            ToolStripItem target = Do(() => menu.Items.Cast<ToolStripItem>().First(i => i.Text.StartsWith(item)));
            // What a mouse click on the item does: the menu reports the clicked item, then closes.
            Post(() =>
            {
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(target) });
                menu.Close();
            });
            Wait(() => Do(() => !menu.Visible));
        }

        /// <summary>Waits until the background worker has read the tags of every listed song.</summary>
        public void WaitForTags()
        {
            Func<bool> done = () => Do(() => !Get<BackgroundWorker>("backgroundWorker1").IsBusy
                && !Column("listBox1", 0).Concat(Column("listBox2", 0)).Contains("Loading...") && !Column("listBox1", 0).Concat(Column("listBox2", 0)).Contains("Lädt..."));
            // Done twice in a row, since the played list is read after the playing one.
            Wait(() =>
            {
                if (!done())
                    return false;
                Thread.Sleep(300);
                return done();
            });
        }

        /// <summary>The texts of a list's rows, column by column.</summary>
        public string[] Column(string list, int column)
        {
            return Do(() => Get<ComponentOwl.BetterListView.BetterListView>(list).Items.Select(i => i.SubItems[column].Text).ToArray());
        }

        public string Playing
        {
            get { return Do(() => ((ComponentOwl.BetterListView.BetterListViewItem)Get<object>("activeItem").GetType().GetProperty("Item").GetValue(Get<object>("activeItem")))?.SubItems[5].Text); }
        }

        public Declarations.Players.IAudioPlayer PlayerOne
        {
            get { return Do(() => Get<Declarations.Players.IAudioPlayer>("playerOne")); }
        }

        /// <summary>Closes the window, answering "No" when it asks to save the playlist.</summary>
        public void Dispose()
        {
            if (!ui.IsAlive || Form.IsDisposed || !Form.IsHandleCreated)
                return;
            Do(() => Set("listChanged", false));
            Post(() => Form.Close());
            // A window already gone has no dialog to answer; its thread may still be ending.
            if (!ui.Join(10000) && Form.IsHandleCreated)
            {
                Click("REAL Shuffle Player", "No");
                ui.Join(10000);
            }
        }
    }
}
