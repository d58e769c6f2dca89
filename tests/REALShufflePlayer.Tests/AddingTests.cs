/*
 * Tests adding songs to the player's list in three ways: through the Add dialog's file and folder
 * choices, through a playlist file handed to ProcessFile, and through a file dropped on listBox1.
 * Each [Fact] passes the name of a public static method to TestEnvironment.InAgent. That method
 * builds song folders with TestEnvironment.Songs, drives a Player and waits with WaitForTags
 * before reading the list's columns. It then checks those columns and the Playing song.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Adding files, folders and playlist files; the tags are read in the background.</summary>
    public class AddingTests
    {
        [Fact]
        public void FilesChosenInTheAddDialogAreAddedTaggedAndPlayed()
        {
            TestEnvironment.InAgent(GetType(), nameof(AddFiles));
        }

        public static void AddFiles()
        {
            string music = TestEnvironment.Songs("a.flac", "c.flac");
            // A text file is chosen together with the two songs, and the assertions below expect
            // exactly two rows, so a file that is not a song must not end up in the list.
            File.WriteAllText(Path.Combine(music, "notes.txt"), "not a song");
            using (var player = new Player())
            {
                player.Open("addBox_Click");
                player.Click("REAL Shuffle Player", "dateien");
                player.ChooseFiles("REAL Shuffle Player - Choose one or more files", Path.Combine(music, "a.flac"), Path.Combine(music, "c.flac"), Path.Combine(music, "notes.txt"));
                player.WaitForTags();
                // Values are sorted before comparing because tags are read in the background and
                // rows need not follow the order of choice. c.flac is expected to show its file
                // name as title and Unknown in columns 1 and 3, while a.flac shows Alpha, Ann and
                // First.
                Assert.Equal(new[] { "Alpha", "c.flac" }, player.Column("listBox1", 0).OrderBy(t => t));
                Assert.Equal(new[] { "Ann", "Unknown" }, player.Column("listBox1", 1).OrderBy(t => t));
                // This column is compared unsorted because both songs are expected to last 00:04.
                Assert.Equal(new[] { "00:04", "00:04" }, player.Column("listBox1", 2));
                Assert.Equal(new[] { "First", "Unknown" }, player.Column("listBox1", 3).OrderBy(t => t));
                // The bitrate depends on the encoding, so it is only required to parse as a
                // positive integer.
                Assert.All(player.Column("listBox1", 4), bitrate => Assert.True(int.Parse(bitrate) > 0));
                // Adding through the dialog is also expected to start playback.
                Assert.NotNull(player.Playing);
            }
        }

        [Fact]
        public void AFolderIsAddedWithItsSubfoldersAndPlaylistFiles()
        {
            TestEnvironment.InAgent(GetType(), nameof(AddFolder));
        }

        public static void AddFolder()
        {
            string music = TestEnvironment.Songs("a.flac");
            string other = TestEnvironment.Songs("b.flac", "c.flac", "long.flac");
            Directory.CreateDirectory(Path.Combine(music, "sub"));
            // skipped.flac is a copy of a.flac, yet only one Alpha is expected below, so files
            // inside a subfolder named System must be left out.
            Directory.CreateDirectory(Path.Combine(music, "System"));
            File.Move(Path.Combine(other, "long.flac"), Path.Combine(music, "sub", "long.flac"));
            File.Copy(Path.Combine(music, "a.flac"), Path.Combine(music, "System", "skipped.flac"));
            // A comment line, a directive and a path relative to the playlist file.
            File.WriteAllText(Path.Combine(music, "list.m3u"), "#EXTM3U\n#EXTINF:4,Ben - Beta\n../" + Path.GetFileName(other) + "/b.flac\n");
            File.WriteAllText(Path.Combine(other, "list.xspf"), "<?xml version=\"1.0\"?>\n<playlist>\n\t<trackList>\n\t\t<track>\n\t\t\t<location>file://" + Path.Combine(other, "c.flac") + "</location>\n\t\t</track>\n\t</trackList>\n</playlist>\n");
            using (var player = new Player())
            {
                player.Open("addBox_Click");
                player.Click("REAL Shuffle Player", "ordner");
                player.ChooseFolder(music);
                player.WaitForTags();
                Assert.Equal(new[] { "Alpha", "Beta", "Long" }, player.Column("listBox1", 0).OrderBy(t => t));

                player.Do(() => player.Call("ProcessFile", new FileInfo(Path.Combine(other, "list.xspf"))));
                Assert.Equal(new[] { Path.Combine(other, "c.flac") }, player.Do(() => player.Get<ComponentOwl.BetterListView.BetterListViewItemCollection>("adder").Select(i => i.SubItems[5].Text).ToArray()));
            }
        }

        [Fact]
        public void FilesDroppedOnTheListAreAdded()
        {
            TestEnvironment.InAgent(GetType(), nameof(DropFiles));
        }

        public static void DropFiles()
        {
            string music = TestEnvironment.Songs("b.flac");
            using (var player = new Player())
            {
                player.Do(() =>
                {
                    var list = player.Get<ComponentOwl.BetterListView.BetterListView>("listBox1");
                    var data = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(music, "b.flac") });
                    // OnDragDrop is a protected member of Control, so it is invoked through
                    // reflection to act out a drop of one file without a real drag operation.
                    typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(list, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });
                });
                player.WaitForTags();
                Assert.Equal(new[] { "Beta" }, player.Column("listBox1", 0));
                // A song dropped on the list is expected to start playing at once.
                Assert.Equal(Path.Combine(music, "b.flac"), player.Playing);
            }
        }
    }
}
