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
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("de-DE");
            using (var player = new Player())
            {
                Assert.Equal("de-DE", Player.Settings["language"]);
                Assert.Equal(new[] { "Temporäre Playlist", "Favoriten" }, player.Do(() => player.Get<ComboBox>("comboBox1").Items.Cast<string>().ToArray()));
                Assert.True(File.Exists(Path.Combine(TestEnvironment.AppData, "playlists", "Favoriten(playing).rsp")));
                Assert.True(File.Exists(Path.Combine(TestEnvironment.AppData, "playlists", "Favoriten(played).rsp")));
                Assert.Equal(Color.DeepSkyBlue, player.Do(() => player.Get<PictureBox>("pictureBox1").BackColor));
                Assert.Equal("Über", player.Do(() => player.Get<ToolStripMenuItem>("überToolStripMenuItem").Text));
            }
        }
    }
}
