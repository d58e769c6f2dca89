/*
 * Covers the parts of the player that reach into Windows: global hotkeys, keyboard shortcuts, file
 * associations with their icon, the elevation prompt and the taskbar thumbnail buttons. Hotkeys
 * are simulated by posting a WM_HOTKEY message (0x0312) straight to Form1's protected WndProc, and
 * keys by calling a control's protected OnKeyDown, both through reflection. Association state is
 * read back through the FileAssociationInfo and ProgramAssociationInfo helpers, and taskbar state
 * through TaskbarManager. Calls that open a modal dialog go through Post, and Click then answers
 * that dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrendanGrant.Helpers.FileAssociation;
using ComponentOwl.BetterListView;
using Microsoft.WindowsAPICodePack.Taskbar;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Hotkeys, file associations and the taskbar buttons.</summary>
    public class SystemTests
    {
        static void Hotkey(Player player, int id)
        {
            // The hotkey id travels in WParam; in the checks below, 1 moves to the next song, 2 to
            // the previous one, 3 pauses and resumes, 4 changes the playlist and 5 adds the
            // playing song to the favourites.
            Message message = Message.Create(player.Form.Handle, 0x0312, (IntPtr)id, IntPtr.Zero);
            // Post, not Do, because some hotkeys open a message box that would hold up a waiting
            // call; the callers await the results with Player.Wait instead.
            player.Post(() => typeof(REAL_Shuffle_Player.Form1).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(player.Form, new object[] { message }));
        }

        static void Key(Control control, Keys key)
        {
            // Calling OnKeyDown directly means the control needs no focus; the callers run this on
            // the window's thread through Do.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        [Fact]
        public void HotkeysAreEditedAndDoTheirWork()
        {
            TestEnvironment.InAgent(GetType(), nameof(Hotkeys));
        }

        public static void Hotkeys()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac");
            using (var player = new Player(s => s["shuffle"] = false))
            {
                player.Raise("hotkeysToolStripMenuItem_Click");
                Form editor = null;
                // The hotkeys editor opens as a Form2; the loop polls until a visible one exists
                // and keeps it in editor.
                Player.Wait(() => (editor = player.Do(() => Application.OpenForms.OfType<REAL_Shuffle_Player.Form2>().FirstOrDefault(f => f.Visible))) != null);
                // Pressing N in keyBox0 and confirming stores N as NextGlobalHotkey; the setting
                // is read only after the form's private focus field has turned true.
                player.Do(() => Key(editor.Controls.Find("keyBox0", true)[0], Keys.N));
                player.Click("Hotkeys", "okButton");
                Player.Wait(() => player.Get<bool>("focus"));
                Assert.Equal(Keys.N, Player.Settings["NextGlobalHotkey"]);

                player.Add(music, "a.flac", "b.flac", "c.flac");
                Hotkey(player, 1);
                Player.Wait(() => player.Playing == Path.Combine(music, "b.flac"));
                Hotkey(player, 2);
                Player.Wait(() => player.Playing == Path.Combine(music, "a.flac"));
                Hotkey(player, 3);
                Player.Wait(() => !player.PlayerOne.IsPlaying);
                Hotkey(player, 3);
                Player.Wait(() => player.PlayerOne.IsPlaying);
                Hotkey(player, 5);
                // Hotkey 5 writes the playing song, a.flac, into Favorites(playing).rsp in the app
                // data playlists folder; the wait covers both the file appearing and the song's
                // name being in it.
                Player.Wait(() => File.Exists(Path.Combine(TestEnvironment.AppData, "playlists", "Favorites(playing).rsp")) && File.ReadAllText(Path.Combine(TestEnvironment.AppData, "playlists", "Favorites(playing).rsp")).Contains("a.flac"));

                // In the window: Ctrl+F opens the search, Delete removes the selected song.
                player.Do(() => Key(player.Form, Keys.Control | Keys.F));
                Assert.True(player.Do(() => player.Get<TextBox>("searchBox").Visible));
                player.Do(() => Key(player.Form, Keys.Control | Keys.F));
                Assert.False(player.Do(() => player.Get<TextBox>("searchBox").Visible));
                player.Do(() => ((ListView)player.Get<BetterListView>("listBox1")).Items[2].Selected = true);
                // Delete removes the selected third row and leaves the first two titles.
                player.Do(() => Key(player.Form, Keys.Delete));
                Assert.Equal(new[] { "Alpha", "Beta" }, player.Column("listBox1", 0));

                // The change-playlist key asks about the changed temporary list first; with no song
                // playing the favourites key reports an error.
                Hotkey(player, 4);
                player.Click("REAL Shuffle Player", "No");
                // Even after No the playlist changes to combobox entry 1; the next line goes back
                // to entry 0.
                Player.Wait(() => player.Do(() => player.Get<ComboBox>("comboBox1").SelectedIndex) == 1);
                player.Do(() => player.Get<ComboBox>("comboBox1").SelectedIndex = 0);
                Hotkey(player, 5);
                player.Click("Error", "Ok");
            }
        }

        [Fact]
        public void FileTypesAreAssociatedAndTheirIconFollowsTheTheme()
        {
            TestEnvironment.InAgent(GetType(), nameof(Associations));
        }

        public static void Associations()
        {
            string icon = null;
            using (var player = new Player())
            {
                foreach (string type in new[] { "m3u", "xspf", "mp3", "flac" })
                {
                    // Playlist types and audio types use differently named menu items, and the
                    // name is built from the extension.
                    string item = type == "m3u" || type == "xspf" ? "öffnePlaylist" + type + "MitREALShufflePlayerToolStripMenuItem" : "öffneAudio" + type + "MitREALShufflePlayerToolStripMenuItem";
                    player.Do(() => player.Get<ToolStripMenuItem>(item).PerformClick());
                    // Each click registers the extension under the ProgID "REAL Shuffle Player"
                    // and checks the menu item.
                    Assert.Equal("REAL Shuffle Player", new FileAssociationInfo("." + type).ProgID);
                    Assert.True(player.Do(() => player.Get<ToolStripMenuItem>(item).Checked));
                }
                player.Do(() => player.Get<ToolStripMenuItem>("öffnePlaylistm3uMitREALShufflePlayerToolStripMenuItem").PerformClick());
                // A second click on the checked m3u item removes the association, so .m3u no
                // longer exists.
                Assert.False(new FileAssociationInfo(".m3u").Exists);

                // No leaves the icon fixed and the window's dialogs working.
                player.Post(() => player.Get<ToolStripMenuItem>("iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem").PerformClick());
                player.Click("REAL Shuffle Player", "No");
                player.AboutOpens();
                Assert.False((bool)Player.Settings["dynIcon"]);
                player.Post(() => player.Get<ToolStripMenuItem>("iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem").PerformClick());
                player.Click("REAL Shuffle Player", "Yes");
                Player.Wait(() => (bool)Player.Settings["dynIcon"]);
                // With the dynamic icon on, choosing the red theme points the ProgID's default
                // icon at themes\red\music.ico in the program's folder.
                player.Do(() => player.Get<ToolStripMenuItem>("redToolStripMenuItem").PerformClick());
                icon = new ProgramAssociationInfo("REAL Shuffle Player").DefaultIcon.Path;
                Assert.Equal(Application.StartupPath + "\\themes\\red\\music.ico", icon);

                // Without elevation the program offers these choices instead.
                TaskDialogShow(player);
                // The disallow choice has no effect checked here; the disable choice turns dynIcon
                // off and unchecks its menu item.
                player.Click("Elevated rights required", "disallowAdminButton");
                TaskDialogShow(player);
                player.Click("Elevated rights required", "disableAdminButton");
                Player.Wait(() => !(bool)Player.Settings["dynIcon"]);
                Assert.False(player.Do(() => player.Get<ToolStripMenuItem>("iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem").Checked));
            }
            // A second Player in the same agent reads the associations back: mp3 stays associated
            // and m3u stays removed.
            using (var player = new Player())
            {
                Assert.True(player.Do(() => player.Get<ToolStripMenuItem>("öffneAudiomp3MitREALShufflePlayerToolStripMenuItem").Checked));
                Assert.False(player.Do(() => player.Get<ToolStripMenuItem>("öffnePlaylistm3uMitREALShufflePlayerToolStripMenuItem").Checked));

                // The third choice starts the program again with administrator rights and ends this one.
                TaskDialogShow(player);
                player.Click("Elevated rights required", "allowAdminButton");
                // HostTests.Players must list exactly one player, and then this window must close
                // or hide; StopPlayers ends whatever is left.
                Player.Wait(() => HostTests.Players().Length == 1);
                Player.Wait(() => player.Form.IsDisposed || !player.Form.Visible);
                HostTests.StopPlayers();
            }
        }

        static void TaskDialogShow(Player player)
        {
            // Show is modal, so it is posted; the dialog comes from the form's private field td.
            player.Post(() => player.Get<Microsoft.WindowsAPICodePack.Dialogs.TaskDialog>("td").Show());
        }

        [Fact]
        public void TheTaskbarButtonsControlPlaybackAndShowItsProgress()
        {
            TestEnvironment.InAgent(GetType(), nameof(Taskbar));
        }

        public static void Taskbar()
        {
            string music = TestEnvironment.Songs("long.flac", "a.flac");
            using (var player = new Player(s => s["shuffle"] = false))
            {
                // The three thumbnail buttons exist before any song plays, with the tooltips
                // checked here and an icon on each.
                ThumbnailToolBarButton[] buttons = TaskbarManager.Instance.ThumbnailToolBars.Buttons.ToArray();
                Assert.Equal(new[] { "Vorheriges Lied", "Play", "Nächstes Lied" }, buttons.Select(b => b.Tooltip));
                Assert.All(buttons, b => Assert.NotNull(b.Icon));

                player.Add(music, "long.flac", "a.flac");
                // Waits until long.flac is playing with progress above zero and a progress maximum
                // of 30000.
                Player.Wait(() => TaskbarManager.Instance.ProgressValue > 0 && TaskbarManager.Instance.ProgressMaximum == 30000);
                Assert.Equal(TaskbarProgressBarState.Normal, TaskbarManager.Instance.ProgressState);
                // While a song plays the middle button reads "Pause"; pressing it below pauses
                // playback, sets the progress state to Paused and turns the tooltip back to
                // "Play".
                Assert.Equal("Pause", buttons[1].Tooltip);
                player.Do(() => buttons[2].PerformClick());
                Assert.Equal(Path.Combine(music, "a.flac"), player.Playing);
                player.Do(() => buttons[0].PerformClick());
                Assert.Equal(Path.Combine(music, "long.flac"), player.Playing);
                player.Do(() => buttons[1].PerformClick());
                Assert.False(player.PlayerOne.IsPlaying);
                Assert.Equal(TaskbarProgressBarState.Paused, TaskbarManager.Instance.ProgressState);
                Assert.Equal("Play", buttons[1].Tooltip);
            }
        }
    }
}
