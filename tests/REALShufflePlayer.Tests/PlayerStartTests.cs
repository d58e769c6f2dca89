/*
 * Checks what the player does when it starts: on a first start, when paths are passed on its
 * command line, and when it is started again after a session. Each fact hands its static body to
 * TestEnvironment.InAgent, which runs the body in a fresh agent process with its own settings,
 * data and registry folders. Every body therefore begins as a first start, using the shared test
 * songs and web server. The bodies drive the real window through Player and read its private
 * fields by name.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace REALShufflePlayer.Tests
{
    public class PlayerStartTests
    {
        [Fact]
        public void FirstStartPicksTheLanguageAndCreatesTheFavourites()
        {
            TestEnvironment.InAgent(GetType(), nameof(FirstStart));
        }

        public static void FirstStart()
        {
            // This is set before Player runs Main, so the UI thread it creates takes German as its
            // culture and the first start picks German as the language.
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("de-DE");
            using (var player = new Player())
            {
                Assert.Equal("de-DE", Player.Settings["language"]);
                Assert.Equal(new[] { "Temporäre Playlist", "Favoriten" }, player.Do(() => player.Get<ComboBox>("comboBox1").Items.Cast<string>().ToArray()));
                // The favourites are created under their German name, with one file for the
                // playing list and one for the played list.
                Assert.True(File.Exists(Path.Combine(TestEnvironment.AppData, "playlists", "Favoriten(playing).rsp")));
                Assert.True(File.Exists(Path.Combine(TestEnvironment.AppData, "playlists", "Favoriten(played).rsp")));
                Assert.Equal(Color.DeepSkyBlue, player.Do(() => player.Get<PictureBox>("pictureBox1").BackColor));
                Assert.Equal("Über", player.Do(() => player.Get<ToolStripMenuItem>("überToolStripMenuItem").Text));
            }
        }
    
        [Fact]
        public void FilesAndFoldersGivenAsArgumentsAreAddedAndPlayed()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac");
            Directory.CreateDirectory(Path.Combine(music, "more"));
            File.Move(Path.Combine(music, "b.flac"), Path.Combine(music, "more", "b.flac"));
            File.WriteAllText(Path.Combine(music, "list.m3u"), "c.flac\n");
            // The agent gets three command-line arguments: a file, a folder holding only b.flac,
            // and an M3U list naming c.flac, so each kind of argument brings in one song.
            TestEnvironment.InAgent(GetType(), nameof(StartWithArguments), Path.Combine(music, "a.flac"), Path.Combine(music, "more"), Path.Combine(music, "list.m3u"));
        }

        public static void StartWithArguments()
        {
            using (var player = new Player(s => s["selectedPlaylist"] = "Favorites"))
            {
                player.WaitForTags();
                // The settings name Favorites, yet a start with paths shows the temporary playlist
                // at index 0; c.flac has no tags, so its row shows the file name.
                Assert.Equal(0, player.Do(() => player.Get<ComboBox>("comboBox1").SelectedIndex));
                Assert.Equal(new[] { "Alpha", "Beta", "c.flac" }, player.Column("listBox1", 0).OrderBy(t => t));
                Assert.NotNull(player.Playing);
            }
        }

        [Fact]
        public void TheSettingsOfTheLastSessionComeBack()
        {
            TestEnvironment.InAgent(GetType(), nameof(Restart));
        }

        public static void Restart()
        {
            using (var player = new Player(s => s["searchIndices"] = "0,x"))
            {
                // A search setting that does not parse falls back to title and artist.
                Assert.Equal(new[] { 0, 1 }, (int[])player.Do(() => player.Call("searchIndices")));
                // Folder playlists are stored under a file name made from the folder's path.
                Assert.Equal("C=§Music§Rock", player.Do(() => player.Call("pathtosave", "C:" + Path.DirectorySeparatorChar + "Music" + Path.DirectorySeparatorChar + "Rock")));
                // This choice is what closing the session must store in selectedPlaylist for the
                // second start below to reopen it.
                player.Do(() => player.Get<ComboBox>("comboBox1").SelectedIndex = 1);
            }
            Assert.Equal("Favorites", Player.Settings["selectedPlaylist"]);
            using (var player = new Player())
            {
                Assert.Equal("Favorites", player.Do(() => player.Get<ComboBox>("comboBox1").SelectedItem));
            }
        }
    }
}
