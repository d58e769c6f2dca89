/*
 * Drives playlist handling in the real window: naming and saving the temporary playlist, folder
 * playlists that follow their folder, switching playlists with their resume point, the trash
 * dialog, the list context menu, and importing and exporting playlist files. Each fact runs its
 * static body in its own agent process through TestEnvironment.InAgent, so every body starts with
 * only the temporary and Favorites playlists. Dialogs are answered with Player.Click, which finds
 * a button by control name or by text. Saved playlists are checked by deserializing their .rsp
 * files with Read.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Playlists, and their import and export.</summary>
    public class PlaylistTests
    {
        /// <summary>
        /// The playlists folder lies under the agent's own run folder, so a body sees only the
        /// files its own sessions wrote.
        /// </summary>
        static string Playlists
        {
            get { return Path.Combine(TestEnvironment.AppData, "playlists"); }
        }

        /// <summary>
        /// Waits for the name dialog, types the name and presses the button found by its control
        /// name: okButton, or cancelButton when the name given is "Cancel".
        /// </summary>
        static void Name(Player player, string name)
        {
            Player.Wait(() => player.Do(() => player.Get<REAL_Shuffle_Player.Dialog>("dialog").Visible));
            player.Do(() => player.Get<REAL_Shuffle_Player.Dialog>("dialog").textBox1.Text = name);
            player.Click("REAL Shuffle Player", name == "Cancel" ? "cancelButton" : "okButton");
        }

        [Fact]
        public void TheTemporaryPlaylistIsSavedUnderAValidName()
        {
            // The body prints "still open" as its last step inside the session, so this check
            // fails if answering a prompt ended the program before the body finished.
            Assert.Contains("still open", TestEnvironment.InAgent(GetType(), nameof(Save)));
        }

        public static void Save()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac");
            using (var player = new Player())
            {
                player.Add(music, "a.flac", "b.flac");
                // Cancelling the add dialog or the folder picker of the list menu or of the folder playlist item leaves the window's dialogs working.
                player.Open("addBox_Click");
                player.Click("REAL Shuffle Player", "Cancel");
                player.AboutOpens();
                // With two songs added, row 2 lies past the last row, so the right-click lands on
                // the empty space below the list.
                player.ContextMenu("listBox1", 2, "Add folder");
                player.Click("Browse For Folder", "Cancel");
                player.AboutOpens();
                player.Open("ordnerPlaylistToolStripMenuItem_Click");
                player.Click("Browse For Folder", "Cancel");
                player.AboutOpens();

                // Cancel in the name dialog of a close keeps the window; the save below must not end it.
                player.Post(() => player.Form.Close());
                // Answering Yes to the save prompt of the close opens the name dialog, whose
                // cancel is tried next.
                player.Click("REAL Shuffle Player", "Yes");
                Name(player, "Cancel");
                player.Raise("saveBox6_Click");
                // An empty name, and then the name of the temporary playlist, are each refused
                // with an Invalid name message, after which the name dialog comes back for another
                // try.
                Name(player, "");
                player.Click("Invalid name", "Ok");
                Name(player, "Temporary playlist");
                player.Click("Invalid name", "Ok");
                Name(player, "Mix");
                // A valid name switches the combo box to the new playlist; the two songs may be
                // split between the playing and played lists, hence the sum.
                Player.Wait(() => player.Do(() => (string)player.Get<ComboBox>("comboBox1").SelectedItem) == "Mix");
                Assert.Equal(2, player.Column("listBox1", 0).Length + player.Column("listBox2", 0).Length);
                Assert.True(File.Exists(Path.Combine(Playlists, "Mix(playing).rsp")));

                // Cancel saves nothing, also when the dialog has been opened before.
                player.Raise("saveBox6_Click");
                Name(player, "Cancel");
                player.Raise("saveBox6_Click");
                Name(player, "");
                player.Click("Invalid name", "Ok");
                Name(player, "Cancel");
                Player.Wait(() => player.Do(() => !player.Get<REAL_Shuffle_Player.Dialog>("dialog").Visible));
                // Exactly these four files show that neither cancel wrote a playlist, whether or
                // not an invalid name was tried first.
                Assert.Equal(new[] { "Favorites(played).rsp", "Favorites(playing).rsp", "Mix(played).rsp", "Mix(playing).rsp" }, Directory.GetFiles(Playlists).Select(Path.GetFileName).OrderBy(f => f));
                Console.WriteLine("still open");
            }
        }

        [Fact]
        public void AFolderPlaylistFollowsItsFolder()
        {
            TestEnvironment.InAgent(GetType(), nameof(FolderPlaylist));
        }

        public static void FolderPlaylist()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac");
            // c.flac sits in a separate folder so it can be copied into the watched folder later.
            string more = TestEnvironment.Songs("c.flac");
            using (var player = new Player())
            {
                player.Open("addBox_Click");
                // foldersync is the control name of the add dialog's button for a folder playlist,
                // which opens the folder picker.
                player.Click("REAL Shuffle Player", "foldersync");
                player.ChooseFolder(music);
                player.WaitForTags();
                Assert.Equal(new[] { "Alpha", "Beta" }, player.Column("listBox1", 0).Concat(player.Column("listBox2", 0)).OrderBy(t => t));
                // A folder playlist appears in the combo box under the folder's full path.
                Assert.Equal(music, player.Do(() => player.Get<ComboBox>("comboBox1").SelectedItem));

                // A song put into the folder joins the list when the playlist is opened again,
                // as soon as the window is left.
                File.Copy(Path.Combine(more, "c.flac"), Path.Combine(music, "c.flac"));
                player.Do(() => player.Get<ComboBox>("comboBox1").SelectedIndex = 0);
                player.Do(() => player.Get<ComboBox>("comboBox1").SelectedItem = music);
                player.Raise("Form1_Deactivate");
                player.WaitForTags();
                Assert.Equal(new[] { "Alpha", "Beta", "c.flac" }, player.Column("listBox1", 0).Concat(player.Column("listBox2", 0)).OrderBy(t => t));
            }
            // A second start in the same agent reads the saved settings, so the folder playlist is
            // selected again.
            using (var player = new Player())
            {
                Assert.Equal(music, player.Do(() => player.Get<ComboBox>("comboBox1").SelectedItem));
                player.Open("trashBox2_Click");
                // Removing a folder playlist drops its entry, leaving the temporary playlist and
                // Favorites, and falls back to index 0, but keeps the folder's songs on disk.
                player.Click("REAL Shuffle Player", "removeFolderPlaylist");
                Player.Wait(() => player.Do(() => player.Get<ComboBox>("comboBox1").SelectedIndex) == 0);
                Assert.Equal(2, player.Do(() => player.Get<ComboBox>("comboBox1").Items.Count));
                Assert.True(File.Exists(Path.Combine(music, "c.flac")));
            }
        }
    
        /// <summary>
        /// Reads a saved .rsp playlist; the result enumerates its songs and also carries the resume
        /// path and position.
        /// </summary>
        static REAL_Shuffle_Player.REALShufflePlayerSongList Read(string file)
        {
            using (FileStream stream = File.OpenRead(file))
                return (REAL_Shuffle_Player.REALShufflePlayerSongList)NetSerializer.Serializer.Deserialize(stream);
        }

        [Fact]
        public void PlaylistsAreSwitchedSavedWithTheirResumePointAndDeleted()
        {
            // The agent's folders differ from this process's, so the body prints its AppData
            // folder first and that line locates the playlist saved on close.
            string data = TestEnvironment.InAgent(GetType(), nameof(Switch)).Split('\n')[0];
            // The window was closed with a changed temporary playlist and the prompt's answers
            // saved it under a name before the program ended.
            Assert.Equal(new[] { "Beta" }, Read(Path.Combine(data, "playlists", "Closing(playing).rsp")).Select(s => s.title));
        }

        public static void Switch()
        {
            Console.WriteLine(TestEnvironment.AppData);
            string music = TestEnvironment.Songs("long.flac", "a.flac", "b.flac");
            // With shuffle off, long.flac, the first song added, is expected to be the playing
            // song once the list is saved as Keep.
            using (var player = new Player(s => s["shuffle"] = false))
            {
                ComboBox combo = player.Get<ComboBox>("comboBox1");
                player.Add(music, "long.flac", "a.flac");
                player.Raise("saveBox6_Click");
                Name(player, "Keep");
                Player.Wait(() => player.Do(() => (string)combo.SelectedItem) == "Keep" && player.Playing == Path.Combine(music, "long.flac"));
                // Waits for the player to report a length before the slider is moved.
                Player.Wait(() => player.PlayerOne.Length > 0);
                // long.flac lasts 30 seconds; the checks below expect both the saved lastFloat and
                // the restored Position to lie between 0.45 and 0.6.
                player.Do(() => player.Get<MediaSlider.MediaSlider>("mediaSlider1").Value = 15000);

                // Leaving an unchanged playlist saves it with the song and position to resume.
                player.Do(() => combo.SelectedIndex = 0);
                // The temporary playlist is empty now, since its songs went into Keep when it was
                // saved.
                Assert.Empty(player.Column("listBox1", 0));
                var kept = Read(Path.Combine(Playlists, "Keep(playing).rsp"));
                Assert.Equal(Path.Combine(music, "long.flac"), kept.lastPath);
                Assert.InRange(kept.lastFloat, 0.45f, 0.6f);

                // The change-playlist hotkey steps through the playlists after the temporary one.
                player.Do(() => player.Call("changePlaylist"));
                Assert.Equal("Favorites", player.Do(() => combo.SelectedItem));
                player.Do(() => player.Call("changePlaylist"));
                Assert.Equal("Keep", player.Do(() => combo.SelectedItem));
                Assert.Equal(Path.Combine(music, "long.flac"), player.Playing);
                Assert.InRange(player.PlayerOne.Position, 0.45f, 0.6f);

                // A changed playlist asks before it is left; No keeps the file as it was.
                player.Add(music, "b.flac");
                // This is posted rather than run with Do because the change opens a modal prompt
                // that blocks the UI thread until it is answered.
                player.Post(() => combo.SelectedIndex = 1);
                player.Click("REAL Shuffle Player", "No");
                Player.Wait(() => player.Do(() => (string)combo.SelectedItem) == "Favorites");
                // A count of 2 shows that the file still holds only long.flac and a.flac, without
                // the b.flac added after the save.
                Assert.Equal(2, Read(Path.Combine(Playlists, "Keep(playing).rsp")).Count);

                player.Do(() => combo.SelectedItem = "Keep");
                player.Open("trashBox2_Click");
                // deletePlaylistFromDisk removes both the file and the combo box entry, and
                // selection returns to the temporary playlist.
                player.Click("REAL Shuffle Player", "deletePlaylistFromDisk");
                Player.Wait(() => player.Do(() => combo.SelectedIndex) == 0);
                Assert.False(File.Exists(Path.Combine(Playlists, "Keep(playing).rsp")));
                Assert.False(player.Do(() => combo.Items.Contains("Keep")));

                // b.flac goes into the temporary playlist, so closing prompts to save it; Yes and
                // the name Closing produce the file the outer test reads.
                player.Add(music, "b.flac");
                player.Post(() => player.Form.Close());
                player.Click("REAL Shuffle Player", "Yes");
                Name(player, "Closing");
                // The condition never holds, so the body only gets past here if the process ends
                // within ten seconds; otherwise the wait fails the agent.
                Player.Wait(() => false, 10);
            }
        }
    
        [Fact]
        public void TheTrashDialogRemovesAndDeletesSongs()
        {
            TestEnvironment.InAgent(GetType(), nameof(Trash));
        }

        public static void Trash()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac", "long.flac");
            // Opens the trash dialog, clicks the action's button by control name, then waits until
            // no other window with the player's caption is visible before the result is checked.
            Action<Player, string> trash = (player, action) =>
            {
                player.Open("trashBox2_Click");
                player.Click("REAL Shuffle Player", action);
                Player.Wait(() => player.Do(() => !Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Text == "REAL Shuffle Player" && f != player.Form)));
            };
            Action<Player, int> select = (player, row) => player.Do(() => ((ListView)player.Get<BetterListView>("listBox1")).Items[row].Selected = true);
            using (var player = new Player(s => s["shuffle"] = false))
            {
                // Before any song is played there is no current song to remove.
                trash(player, "removeCurrent");
                player.Add(music, "a.flac", "b.flac", "c.flac", "long.flac");
                // Shuffle is off, so Alpha plays first; removing it moves playback to b.flac,
                // which stays listed.
                trash(player, "removeCurrent");
                Assert.Equal(new[] { "Beta", "c.flac", "Long" }, player.Column("listBox1", 0));
                Assert.Equal(Path.Combine(music, "b.flac"), player.Playing);
                // titel removes the current song and also deletes its file, while a.flac, which
                // was only removed from the list, stays on disk.
                trash(player, "titel");
                Assert.Equal(new[] { "c.flac", "Long" }, player.Column("listBox1", 0));
                Assert.False(File.Exists(Path.Combine(music, "b.flac")));
                Assert.True(File.Exists(Path.Combine(music, "a.flac")));

                // Row 1 is Long here, the row after c.flac.
                select(player, 1);
                trash(player, "removeSelected");
                Assert.Equal(new[] { "c.flac" }, player.Column("listBox1", 0));
                player.Add(music, "long.flac");
                // After long.flac is added again, row 1 is that song, which deleteSelected drops
                // from the list and deletes from disk.
                select(player, 1);
                trash(player, "deleteSelected");
                Assert.False(File.Exists(Path.Combine(music, "long.flac")));
                trash(player, "clearList");
                Assert.Empty(player.Column("listBox1", 0));
                // Clearing the list also leaves nothing playing.
                Assert.Null(player.Playing);
            }
        }

        [Fact]
        public void TheContextMenuActsOnTheChosenSong()
        {
            TestEnvironment.InAgent(GetType(), nameof(ContextMenu));
        }

        public static void ContextMenu()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac", "long.flac");
            // d.flac copies a.flac with its tags, so two rows show Alpha; rows are therefore found
            // by their path in column 5 instead of their title.
            File.Copy(Path.Combine(music, "a.flac"), Path.Combine(music, "d.flac"));
            using (var player = new Player(s => s["realShuffle"] = false))
            {
                player.Add(music, "a.flac", "b.flac", "c.flac", "long.flac", "d.flac");
                string playing = player.Playing;
                // The rows other than the playing song, by their path.
                Func<string[]> others = () => player.Column("listBox1", 5).Where(p => p != playing).ToArray();
                // The row index is looked up afresh before each action, because the actions
                // reorder or shrink the list.
                Func<string, int> row = path => Array.IndexOf(player.Column("listBox1", 5), path);

                string favourite = others()[0];
                player.ContextMenu("listBox1", row(favourite), "Add to favorites");
                // Favorites was empty on this fresh start, so its file now holds exactly the
                // chosen song.
                Assert.Equal(new[] { favourite }, Read(Path.Combine(Playlists, "Favorites(playing).rsp")).Select(s => s.path));

                string last = others()[0];
                player.ContextMenu("listBox1", row(last), "Move to end");
                Assert.Equal(last, player.Column("listBox1", 5).Last());
                player.ContextMenu("listBox1", row(last), "Move to start");
                Assert.Equal(last, player.Column("listBox1", 5).First());

                // Mark as played moves the row into the played list; Mark as unplayed puts it back
                // at the start of the playing list.
                player.ContextMenu("listBox1", row(last), "Mark as played");
                Assert.Equal(new[] { last }, player.Column("listBox2", 5));
                player.ContextMenu("listBox2", 0, "Mark as unplayed");
                Assert.Empty(player.Column("listBox2", 5));
                Assert.Equal(last, player.Column("listBox1", 5).First());

                // Index 1 skips last, which now leads the list; after the removal the same index
                // picks a different song for the delete.
                string removed = others()[1];
                player.ContextMenu("listBox1", row(removed), "Remove from playlist");
                Assert.DoesNotContain(removed, player.Column("listBox1", 5));
                // Remove from playlist keeps the file, whereas Delete from disk below removes it.
                Assert.True(File.Exists(removed));
                string deleted = others()[1];
                player.ContextMenu("listBox1", row(deleted), "Delete from disk");
                Assert.DoesNotContain(deleted, player.Column("listBox1", 5));
                Assert.False(File.Exists(deleted));
            }
        }
    
        [Fact]
        public void PlaylistFilesAreImportedAndThePlaylistIsExported()
        {
            TestEnvironment.InAgent(GetType(), nameof(ImportExport));
        }

        public static void ImportExport()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac");
            string target = TestEnvironment.Songs();
            // The M3U names a.flac by a relative path, the XSPF names b.flac by an absolute one,
            // and list.rsp is written in the player's own format, so each importer adds one song.
            File.WriteAllText(Path.Combine(music, "list.m3u"), "#EXTM3U\na.flac\n");
            File.WriteAllText(Path.Combine(music, "list.xspf"), "<playlist>\n\t<trackList>\n\t\t<track>\n\t\t\t<location>" + Path.Combine(music, "b.flac") + "</location>\n\t\t</track>\n\t</trackList>\n</playlist>\n");
            var saved = new REAL_Shuffle_Player.REALShufflePlayerSongList(false, null, 0);
            saved.Add(new REAL_Shuffle_Player.REALShufflePlayerSong("c", "Unknown", "00:04", "Unknown", "0", Path.Combine(music, "c.flac")), true);
            // The serializer is given the song and list types before it writes the .rsp file.
            NetSerializer.Serializer.Initialize(new[] { typeof(REAL_Shuffle_Player.REALShufflePlayerSong), typeof(REAL_Shuffle_Player.REALShufflePlayerSongList) });
            using (FileStream stream = File.Create(Path.Combine(music, "list.rsp")))
                NetSerializer.Serializer.Serialize(stream, saved);
            using (var player = new Player(s => s["shuffle"] = false))
            {
                player.Open("addBox_Click");
                player.Click("REAL Shuffle Player", "dateien");
                // The dateien button of the add dialog opens the file dialog, and the three paths
                // are typed into its name box, each quoted.
                player.ChooseFiles("REAL Shuffle Player - Choose one or more files", Path.Combine(music, "list.m3u"), Path.Combine(music, "list.xspf"), Path.Combine(music, "list.rsp"));
                player.WaitForTags();
                Assert.Equal(new[] { Path.Combine(music, "a.flac"), Path.Combine(music, "b.flac"), Path.Combine(music, "c.flac") }, player.Column("listBox1", 5).OrderBy(p => p));

                player.Open("alsM3UToolStripMenuItem_Click");
                // The export dialog gets a name without extension; the player writes export.m3u
                // into the target folder.
                player.ChooseFiles("REAL Shuffle Player - Choose a folder or location", Path.Combine(target, "export"));
                Player.Wait(() => File.Exists(Path.Combine(target, "export.m3u")));
                // The file can exist before all three lines are written; once complete, its lines
                // are the playing list's paths followed by the played list's.
                Player.Wait(() => File.ReadAllLines(Path.Combine(target, "export.m3u")).Length == 3);
                Assert.Equal(player.Column("listBox1", 5).Concat(player.Column("listBox2", 5)), File.ReadAllLines(Path.Combine(target, "export.m3u")));

                player.Open("inOrdnerToolStripMenuItem_Click");
                player.ChooseFolder(target);
                // Copying to a folder puts a copy of each of the three listed songs into target.
                Player.Wait(() => Directory.GetFiles(target, "*.flac").Length == 3);
            }
        }
    }
}
