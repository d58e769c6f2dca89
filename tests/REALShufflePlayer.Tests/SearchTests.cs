/*
 * Runs the player's search mode from start to finish: songs are added, the search box is opened,
 * queries are typed and checked against the result list, the searched columns are changed through
 * the menu, one result is played and the lists come back. Type writes the query on the window's
 * thread and then polls until listBox3 is visible and shows exactly the expected first-column
 * values. Settings are read back through the static Player.Settings after each menu change.
 */
using System.IO;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>The search box, its columns, and playing a result.</summary>
    public class SearchTests
    {
        [Fact]
        public void TypedTextFindsSongsInTheChosenColumnsAndAResultPlays()
        {
            // The steps live in the static Search method, which is handed over by name to
            // TestEnvironment.InAgent.
            TestEnvironment.InAgent(GetType(), nameof(Search));
        }

        /// <summary>
        /// The joined first column is compared with the joined expected titles, so calling this
        /// with no titles waits for an empty result list, as the "Ben" query below does.
        /// </summary>
        static void Type(Player player, string text, params string[] found)
        {
            player.Do(() => player.Get<TextBox>("searchBox").Text = text);
            Player.Wait(() => player.Do(() => player.Get<BetterListView>("listBox3").Visible) && string.Join("|", player.Column("listBox3", 0)) == string.Join("|", found));
        }

        public static void Search()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac");
            using (var player = new Player(s => s["shuffle"] = false))
            {
                player.Add(music, "a.flac", "b.flac", "c.flac");
                player.Raise("searchButton_Click");
                Assert.True(player.Do(() => player.Get<TextBox>("searchBox").Visible && !player.Get<ComboBox>("comboBox1").Visible));
                Type(player, "ben", "Beta");

                // Title and path instead of title and artist, still ignoring case; the last chosen column stays chosen.
                player.Raise("sucheToolStripMenuItem_MouseEnter");
                player.Do(() => player.Get<ToolStripMenuItem>("künstlerToolStripMenuItem").PerformClick());
                player.Do(() => player.Get<ToolStripMenuItem>("pfadToolStripMenuItem").PerformClick());
                // The setting lists the chosen columns by number: 0 for title and 5 for path, the
                // column the shuffle checks read file paths from.
                Assert.Equal("0,5", Player.Settings["searchIndices"]);
                Type(player, "Ben");
                Type(player, "C.FLAC", "c.flac");
                player.Do(() => player.Get<ToolStripMenuItem>("titelToolStripMenuItem").PerformClick());
                // Post rather than Do, because this click opens a message box whose text is read
                // next; refusing it leaves path as the only chosen column.
                player.Post(() => player.Get<ToolStripMenuItem>("pfadToolStripMenuItem").PerformClick());
                Assert.Equal("At least one search field (title, artist, album or path) must stay selected.", player.MessageBoxText());
                Assert.Equal("5", Player.Settings["searchIndices"]);

                // Selecting through the ListView base type and then raising the activation plays
                // the only result, c.flac, and hides the result list.
                player.Do(() => ((ListView)player.Get<BetterListView>("listBox3")).Items[0].Selected = true);
                player.Raise("listBox3_ItemActivate");
                Assert.Equal(Path.Combine(music, "c.flac"), player.Playing);
                Assert.False(player.Do(() => player.Get<BetterListView>("listBox3").Visible));

                player.Raise("searchButton_Click");
                player.Raise("searchButton_Click");
                Assert.True(player.Do(() => !player.Get<TextBox>("searchBox").Visible && player.Get<ComboBox>("comboBox1").Visible && player.Get<BetterListView>("listBox1").Visible));
                // Back in the lists, the window's own dialogs open again.
                player.Raise("saveBox6_Click");
                Assert.True(player.Do(() => player.Get<REAL_Shuffle_Player.Dialog>("dialog").Visible));
            }
        }
    }
}
