/*
 * Drives the player through crossfading, the update check and the dialogs reached from its menu,
 * the three messaging channels and the visualizer menu. Each [Fact] hands a public static scenario
 * to TestEnvironment.InAgent, which returns the run's printed output for the fact to search. The
 * scenarios work the form through Player, reading settings from Player.Settings and form fields by
 * their names. The update fact changes the server's version.info and an environment variable
 * between agent runs and puts both back in a finally block, so the order of those runs matters.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using XDMessaging;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Crossfade, update, bug report and About, messages, and the visualizer.</summary>
    public class FeatureTests
    {
        [Fact]
        public void TheNextSongFadesInWhileThePlayingOneFadesOut()
        {
            TestEnvironment.InAgent(GetType(), nameof(Crossfade));
        }

        public static void Crossfade()
        {
            string music = TestEnvironment.Songs("long.flac");
            // Two copies of the same 30-second file give the crossfade a distinct next song; with
            // shuffle off the list plays in the order added.
            File.Copy(Path.Combine(music, "long.flac"), Path.Combine(music, "next.flac"));
            using (var player = new Player(s => s["shuffle"] = false))
            {
                player.Raise("einstellungenToolStripMenuItem_MouseHover");
                player.Do(() => player.Get<ToolStripMenuItem>("smoothTransitionToolStripMenuItem").PerformClick());
                player.Do(() => player.Get<ToolStripComboBox>("transDurationToolStripComboBox1").SelectedIndex = 1);
                Assert.True((bool)Player.Settings["smoothTransition"]);
                Assert.Equal(6000, Player.Settings["smoothDuration"]);

                player.Add(music, "long.flac", "next.flac");
                Player.Wait(() => player.PlayerOne.Length > 0);
                // Seeking to 22000 ms on the 30-second song leaves 8 seconds, so its end and the
                // switch to next.flac come without waiting the song out.
                player.Do(() => player.Get<MediaSlider.MediaSlider>("mediaSlider1").Value = 22000);
                Player.Wait(() => player.Playing == Path.Combine(music, "next.flac"));
                // Once Playing names next.flac, the incoming song is on PlayerOne with its volume
                // still below 80, while playerTwo holds the outgoing song; by the time the volume
                // reaches 80 and transitTimer stops, that outgoing player must have stopped too.
                Declarations.Players.IAudioPlayer fading = player.Do(() => player.Get<Declarations.Players.IAudioPlayer>("playerTwo"));
                Assert.True(fading.IsPlaying);
                Assert.True(player.PlayerOne.Volume < 80);
                Player.Wait(() => player.PlayerOne.Volume == 80 && !player.Do(() => player.Get<System.Timers.Timer>("transitTimer").Enabled));
                Assert.False(fading.IsPlaying);
                Assert.True(player.PlayerOne.IsPlaying);

                // Turned all the way down with the wheel, the next song still fades in.
                for (int i = 0; i < 16; i++)
                    player.Do(() => player.Call("MouseWheelHandler", null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120)));
                // Each -120 notch lowers the volume by 5, as the Volume scenario shows with 100
                // going to 90 in two notches, so sixteen notches take 80 to 0.
                Assert.Equal(0, Player.Settings["volume"]);
                player.Do(() => player.Get<MediaSlider.MediaSlider>("mediaSlider1").Value = 22000);
                // With shuffle off the list wraps, so after next.flac the transition leads back to
                // long.flac even with the volume at 0.
                Player.Wait(() => player.Playing == Path.Combine(music, "long.flac") && player.PlayerOne.IsPlaying);
                fading = player.Do(() => player.Get<Declarations.Players.IAudioPlayer>("playerTwo"));
                Player.Wait(() => !player.Do(() => player.Get<System.Timers.Timer>("transitTimer").Enabled));
                Assert.False(fading.IsPlaying);
            }
        }

        [Fact]
        public void AnUpdateIsOfferedOnlyWhenTheServerPublishesAnotherVersion()
        {
            // NoUpdate first runs against version.info as it stands and expects no offer; the file
            // is then set to 1.1 for Update.
            string version = Path.Combine(TestEnvironment.Server, "version.info");
            TestEnvironment.InAgent(GetType(), nameof(NoUpdate));
            File.WriteAllText(version, "1.1");
            try
            {
                string output = TestEnvironment.InAgent(GetType(), nameof(Update));
                Assert.Contains("browser stand-in: http://fabrikam.example/\n", output);
                Assert.Contains("browser stand-in: http://feedback.example/", output);
                // The variable is set in this process for the next agent run to read; NoUpdate
                // then points http_proxy at a closed local port, so the check cannot reach the
                // server and, even with 1.1 published, nothing is offered.
                Environment.SetEnvironmentVariable("RSP_UNREACHABLE", "1");
                TestEnvironment.InAgent(GetType(), nameof(NoUpdate));
            }
            finally
            {
                Environment.SetEnvironmentVariable("RSP_UNREACHABLE", null);
                File.WriteAllText(version, "1.0");
            }
        }

        static bool Offered(Player player)
        {
            // The answer to the check at start arrives in the background.
            System.Threading.Thread.Sleep(1500);
            return player.Do(() => player.Get<ToolStripMenuItem>("updateVerfügbarToolStripMenuItem").Visible);
        }

        public static void NoUpdate()
        {
            if (Environment.GetEnvironmentVariable("RSP_UNREACHABLE") != null)
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
            using (var player = new Player())
                Assert.False(Offered(player));
        }

        public static void Update()
        {
            using (var player = new Player(s => s["language"] = "de-DE"))
            {
                Assert.True(Offered(player));
                player.Open("updateVerfügbarToolStripMenuItem_Click");
                Player.Wait(() => player.Do(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Text == "Update verfügbar" && f.Controls.OfType<Label>().Any(l => l.Text == "Version 1.1: neue Themes"))));
                player.Click("Update verfügbar", "Ok");
                // Each wait on focus holds until the dialog just closed has handed focus back,
                // before the next menu item is used.
                Player.Wait(() => player.Get<bool>("focus"));

                player.Open("bugsMeldenToolStripMenuItem_Click");
                player.Click("Bug melden", "Ok");
                Player.Wait(() => player.Get<bool>("focus"));

                player.Raise("überToolStripMenuItem_Click");
                Assert.Single(player.Do(() => Application.OpenForms.OfType<REAL_Shuffle_Player.About>().Where(f => f.Visible).ToArray()));
                Assert.Matches("^Version [0-9.]+$", player.Do(() => Application.OpenForms.OfType<REAL_Shuffle_Player.About>().Single().Controls.Find("versionLabel", true)[0].Text));
                Assert.False(player.Get<bool>("focus"));
                player.Click("REAL Shuffle Player", "OK");
                Player.Wait(() => player.Get<bool>("focus"));
            }
        }

        [Fact]
        public void MessagesOnTheThreeChannelsAddAndPlaySongs()
        {
            TestEnvironment.InAgent(GetType(), nameof(Messages));
        }

        public static void Messages()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac", "long.flac");
            IXDBroadcaster broadcaster = new XDMessagingClient().Broadcasters.GetBroadcasterForMode(XDTransportMode.HighPerformanceUI);
            using (var player = new Player(s => s["shuffle"] = false))
            {
                ComboBox combo = player.Get<ComboBox>("comboBox1");
                // The copy's name contains a comma, which shows that only the pipe separates paths
                // in a HIGchannel message; both land in the list in any order and playback starts.
                string live = Path.Combine(music, "a, live.flac");
                File.Copy(Path.Combine(music, "a.flac"), live);
                broadcaster.SendToChannel("HIGchannel", live + "|" + Path.Combine(music, "b.flac"));
                Player.Wait(() => player.Column("listBox1", 5).OrderBy(p => p).SequenceEqual(new[] { live, Path.Combine(music, "b.flac") }) && player.Playing != null);

                // Post, not Do, is used because switching the playlist brings up a modal question
                // on the form's thread, which Click then answers with No.
                player.Post(() => combo.SelectedIndex = 1);
                player.Click("REAL Shuffle Player", "No");
                Player.Wait(() => player.Do(() => combo.SelectedIndex) == 1);
                // A song on HIGchannel3 returns the box to index 0, leaves that song alone in the
                // list and plays it; a later one on HIGchannel2 is appended, making two rows.
                broadcaster.SendToChannel("HIGchannel3", Path.Combine(music, "c.flac"));
                Player.Wait(() => player.Do(() => combo.SelectedIndex) == 0 && player.Playing == Path.Combine(music, "c.flac"));
                Assert.Equal(new[] { Path.Combine(music, "c.flac") }, player.Column("listBox1", 5));

                broadcaster.SendToChannel("HIGchannel2", Path.Combine(music, "long.flac"));
                Player.Wait(() => player.Column("listBox1", 5).Length == 2);

                // With another playlist open, the program asks where a song from a second start goes.
                player.Post(() => combo.SelectedIndex = 1);
                player.Click("REAL Shuffle Player", "No");
                Player.Wait(() => player.Do(() => combo.SelectedIndex) == 1);
                broadcaster.SendToChannel("HIGchannel2", Path.Combine(music, "a.flac"));
                // Answering hier keeps the song in the playlist now open, index 1; answering temp
                // and then No for the next song goes back to index 0 with that song alone in the
                // list.
                player.Click("REAL Shuffle Player", "hier");
                Player.Wait(() => player.Column("listBox1", 5).SequenceEqual(new[] { Path.Combine(music, "a.flac") }));
                Assert.Equal(1, player.Do(() => combo.SelectedIndex));
                broadcaster.SendToChannel("HIGchannel2", Path.Combine(music, "b.flac"));
                player.Click("REAL Shuffle Player", "temp");
                player.Click("REAL Shuffle Player", "No");
                Player.Wait(() => player.Do(() => combo.SelectedIndex) == 0 && player.Column("listBox1", 5).SequenceEqual(new[] { Path.Combine(music, "b.flac") }));
            }
        }

        [Fact]
        public void VisualPacksAreSwitchedAndTheVisualizerStartsInEitherMode()
        {
            string output = TestEnvironment.InAgent(GetType(), nameof(Visualizer));
            Assert.Contains("visualizer stand-in: fullscreen, packs: Waves", output);
            Assert.Contains("visualizer stand-in: windowed, packs: Waves", output);
        }

        public static void Visualizer()
        {
            string installed = Path.Combine(TestEnvironment.AppData, "visualizer");
            Directory.CreateDirectory(TestEnvironment.AppData);
            string packs = Path.Combine(installed, "share", "RSPvisuals_player");
            // The visualizer files are copied with cp into AppData; the packs are the folders
            // under share/RSPvisuals_player, and each folder's [ON] or [OFF] prefix records
            // whether that pack is enabled.
            Process.Start("cp", "-r \"" + Path.Combine(TestEnvironment.Repo, "stubs", "visualizer") + "\" \"" + installed + "\"").WaitForExit();
            using (var player = new Player())
            {
                player.Raise("visualizeStripMenuItem1_MouseEnter");
                ToolStripMenuItem[] items = player.Do(() => player.Get<ToolStripMenuItem>("chooseVisualizerToolStripMenuItem").DropDownItems.Cast<ToolStripMenuItem>().ToArray());
                Assert.Equal(new[] { "Spectrum", "Waves" }, items.Select(i => i.Text));
                Assert.Equal(new[] { true, false }, items.Select(i => i.Checked));

                // Clicking Waves and then Spectrum toggles each, leaving Waves as the only folder
                // marked [ON].
                player.Do(() => items[1].PerformClick());
                player.Do(() => items[0].PerformClick());
                Assert.Equal(new[] { "[OFF]Spectrum", "[ON]Waves" }, Directory.GetDirectories(packs).Select(Path.GetFileName).OrderBy(n => n));
                // Post is used since turning off the last enabled pack shows a message box, which
                // MessageBoxText reads; the folder keeps its [ON] name.
                player.Post(() => items[1].PerformClick());
                Assert.Equal("At least one visualization must stay enabled.", player.MessageBoxText());
                Assert.True(Directory.Exists(Path.Combine(packs, "[ON]Waves")));

                // Both start modes are raised; the pause gives the started visualizer time to
                // print its lines, which the outer test expects to list only Waves among the
                // packs.
                player.Raise("starteImVollbildmodusToolStripMenuItem_Click");
                player.Raise("starteImFenstermodusToolStripMenuItem_Click");
                System.Threading.Thread.Sleep(1000);
            }
        }
    }
}
