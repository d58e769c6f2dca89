using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>P6 playlists and P7 import and export.</summary>
    public class PlaylistTests
    {
        static string Playlists
        {
            get { return Path.Combine(TestEnvironment.AppData, "playlists"); }
        }

        static void Name(Player player, string name)
        {
            Player.Wait(() => player.Do(() => player.Get<REAL_Shuffle_Player.Dialog>("dialog").Visible));
            player.Do(() => player.Get<REAL_Shuffle_Player.Dialog>("dialog").textBox1.Text = name);
            player.Click("REAL Shuffle Player", name == "Cancel" ? "cancelButton" : "okButton");
        }

        [Fact]
        public void TheTemporaryPlaylistIsSavedUnderAValidName()
        {
            TestEnvironment.InAgent(GetType(), nameof(Save));
        }

        public static void Save()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac");
            using (var player = new Player())
            {
                player.Add(music, "a.flac", "b.flac");
                player.Raise("saveBox6_Click");
                Name(player, "");
                player.Click("Invalid name", "Ok");
                Name(player, "Temporary playlist");
                player.Click("Invalid name", "Ok");
                Name(player, "Mix");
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
                Assert.Equal(new[] { "Favorites(played).rsp", "Favorites(playing).rsp", "Mix(played).rsp", "Mix(playing).rsp" }, Directory.GetFiles(Playlists).Select(Path.GetFileName).OrderBy(f => f));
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
            string more = TestEnvironment.Songs("c.flac");
            using (var player = new Player())
            {
                player.Open("addBox_Click");
                player.Click("REAL Shuffle Player", "foldersync");
                player.ChooseFolder(music);
                player.WaitForTags();
                Assert.Equal(new[] { "Alpha", "Beta" }, player.Column("listBox1", 0).Concat(player.Column("listBox2", 0)).OrderBy(t => t));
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
            using (var player = new Player())
            {
                Assert.Equal(music, player.Do(() => player.Get<ComboBox>("comboBox1").SelectedItem));
                player.Open("trashBox2_Click");
                player.Click("REAL Shuffle Player", "removeFolderPlaylist");
                Player.Wait(() => player.Do(() => player.Get<ComboBox>("comboBox1").SelectedIndex) == 0);
                Assert.Equal(2, player.Do(() => player.Get<ComboBox>("comboBox1").Items.Count));
                Assert.True(File.Exists(Path.Combine(music, "c.flac")));
            }
        }
    }
}
