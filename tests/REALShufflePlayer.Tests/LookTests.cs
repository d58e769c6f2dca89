/*
 * Checks that the menu choices for look and language reach the form, its controls and
 * Player.Settings. Look adds two songs and then works through themes, the playing row's highlight,
 * the font, column hiding and album art in one player, so later steps rely on choices made
 * earlier: the Orange highlight set through the colour dialog is what the cover check expects.
 * Language starts with German texts, switches to English and relies on the restarted player
 * printing its überToolStripMenuItem text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Look and language.</summary>
    public class LookTests
    {
        [Fact]
        public void ThemesHighlightFontColumnsAndAlbumArtFollowTheMenus()
        {
            TestEnvironment.InAgent(GetType(), nameof(Look));
        }

        public static void Look()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac");
            using (var player = new Player(s => s["shuffle"] = false))
            {
                player.Add(music, "a.flac", "b.flac");
                // Each tuple is a theme's menu name followed by the expected colours of
                // pictureBox1, the form and the slider's progress track.
                foreach (var theme in new[] { Tuple.Create("red", Color.Maroon, Color.WhiteSmoke, Color.Firebrick), Tuple.Create("green", Color.DarkGreen, Color.Honeydew, Color.LimeGreen),
                    Tuple.Create("yellow", Color.Black, Color.White, Color.Gold), Tuple.Create("black", Color.Black, Color.White, Color.Black), Tuple.Create("blue", Color.DeepSkyBlue, Color.AliceBlue, Color.DeepSkyBlue) })
                {
                    player.Do(() => player.Get<ToolStripMenuItem>(theme.Item1 + "ToolStripMenuItem").PerformClick());
                    Assert.Equal(theme.Item1, Player.Settings["Theme"]);
                    Assert.Equal(theme.Item2, player.Do(() => player.Get<PictureBox>("pictureBox1").BackColor));
                    Assert.Equal(theme.Item3, player.Do(() => player.Form.BackColor));
                    Assert.Equal(theme.Item4, player.Do(() => player.Get<MediaSlider.MediaSlider>("mediaSlider1").TrackProgressColor));
                }

                // The playing song is highlighted in the chosen colours, bold or not.
                Func<BetterListViewItem> playing = () => player.Get<BetterListView>("listBox1").Items[0];
                // With shuffle off the first song added plays in row 0, which starts in bold;
                // dickToolStripMenuItem turns the bold off.
                Assert.True(player.Do(() => playing().SubItems[0].Font.Bold));
                player.Raise("hervorhebungDesAbgespiltenLiedesToolStripMenuItem_MouseEnter");
                player.Do(() => player.Get<ToolStripMenuItem>("dickToolStripMenuItem").PerformClick());
                Assert.False(player.Do(() => playing().SubItems[0].Font.Bold));
                player.Open("backcolorToolStripMenuItem_Click");
                Player.Wait(() => player.Do(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Text == "Color")));
                // The dialog's panel showing SteelBlue, the highlight colour so far, is recoloured
                // Orange before OK. Colours are compared by ToArgb because Color equality also
                // compares names, so a named Orange and the same ARGB value read back would not be
                // equal.
                player.Do(() => Application.OpenForms.Cast<Form>().First(f => f.Text == "Color").Controls.OfType<Panel>().First(p => p.BackColor.ToArgb() == Color.SteelBlue.ToArgb()).BackColor = Color.Orange);
                player.Click("Color", "OK");
                // The dialog comes again after each choice, until it is cancelled.
                Player.Wait(() => Color.Orange.ToArgb() == ((Color)Player.Settings["highlightBackColor"]).ToArgb());
                player.Click("Color", "Cancel");
                Player.Wait(() => player.Do(() => !Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Text == "Color")));
                Assert.Equal(Color.Orange.ToArgb(), player.Do(() => playing().BackColor.ToArgb()));

                player.Open("schriftToolStripMenuItem_Click");
                player.Click("Font", "OK");
                // OK keeps the dialog's font, so the wait holds until the setting names that font,
                // and the list must then use it.
                Player.Wait(() => (string)Player.Settings["fontname"] == player.Do(() => player.Get<FontDialog>("fontDialog1").Font.Name));
                Assert.Equal(Player.Settings["fontname"], player.Do(() => player.Get<BetterListView>("listBox1").Font.Name));

                // Columns are hidden from the header's menu.
                player.Do(() => player.Call("listBox_MouseUp", player.Get<BetterListView>("listBox1"), new MouseEventArgs(MouseButtons.Right, 1, 20, 5, 0)));
                // Hide album sets hideAlbum and narrows column 3 to width 0, while column 5, the
                // path column that Column reads, keeps its width.
                player.Do(() => player.Get<ContextMenuStrip>("menu").Items.Cast<ToolStripMenuItem>().First(i => i.Text == "Hide album").PerformClick());
                Assert.True((bool)Player.Settings["hideAlbum"]);
                Assert.Equal(0, player.Do(() => player.Get<BetterListView>("listBox1").Columns[3].Width));
                Assert.NotEqual(0, player.Do(() => player.Get<BetterListView>("listBox1").Columns[5].Width));

                // The album art takes the list's place in a narrow window and stands beside it in a wide one.
                player.Do(() => player.Call("coverMode", true));
                Assert.NotNull(player.Do(() => player.Get<Panel>("panel1").BackgroundImage));
                Assert.False(player.Do(() => player.Get<BetterListView>("listBox1").Visible));
                // ResizeEnd is raised by hand, since setting Size from code does not raise it; at
                // 1200 wide the cover shows in specialCover and the list takes half of panel1's
                // width.
                player.Do(() => { player.Form.Size = new Size(1200, 700); player.Raise("Form1_ResizeEnd"); });
                Assert.True(player.Do(() => player.Get<PictureBox>("specialCover").Visible));
                // What the picture box paints on the screen is read back: the cover's middle shows the cover's colour.
                Func<Bitmap> paint = () =>
                {
                    var box = player.Get<PictureBox>("specialCover");
                    // Refresh paints the box at once, so the screen copy that follows sees the
                    // current picture.
                    box.Refresh();
                    var bitmap = new Bitmap(box.Width, box.Height);
                    using (var graphics = Graphics.FromImage(bitmap))
                        graphics.CopyFromScreen(box.PointToScreen(Point.Empty), Point.Empty, box.Size);
                    return bitmap;
                };
                using (var painted = player.Do(paint))
                    Assert.Equal(Color.Orange.ToArgb(), painted.GetPixel(painted.Width / 2, painted.Height / 2).ToArgb());
                Assert.True(player.Do(() => player.Get<BetterListView>("listBox1").Visible && player.Get<BetterListView>("listBox1").Width == player.Get<Panel>("panel1").Width / 2));

                // Turning the cover off and resizing back to 800 by 600 leaves hideCover set, no
                // background on panel1, the list shown and specialCover hidden.
                player.Do(() => player.Get<ToolStripMenuItem>("albumbildDeaktivierenToolStripMenuItem").PerformClick());
                player.Do(() => { player.Form.Size = new Size(800, 600); player.Raise("Form1_ResizeEnd"); });
                Assert.True((bool)Player.Settings["hideCover"]);
                Assert.Null(player.Do(() => player.Get<Panel>("panel1").BackgroundImage));
                Assert.True(player.Do(() => player.Get<BetterListView>("listBox1").Visible && !player.Get<PictureBox>("specialCover").Visible));
            }
        }

        [Fact]
        public void ChoosingTheOtherLanguageRestartsThePlayerInIt()
        {
            string output = TestEnvironment.InAgent(GetType(), nameof(Language));
            Assert.Contains("restarted: About", output);
        }

        public static void Language()
        {
            // When the settings already say en, this branch prints the text of
            // überToolStripMenuItem; the line the outer test looks for comes from here once the
            // switch below has restarted the player.
            if ((string)Player.Settings["language"] == "en")
            {
                using (var player = new Player())
                    Console.WriteLine("restarted: " + player.Do(() => player.Get<ToolStripMenuItem>("überToolStripMenuItem").Text));
                return;
            }
            using (var player = new Player(s => s["language"] = "de-DE"))
            {
                Assert.Equal("Über", player.Do(() => player.Get<ToolStripMenuItem>("überToolStripMenuItem").Text));
                // Post is used because the click closes the form for the restart; the wait holds
                // until the form is gone or hidden, and the new language must then be saved.
                player.Post(() => player.Get<ToolStripMenuItem>("englishToolStripMenuItem").PerformClick());
                Player.Wait(() => player.Form.IsDisposed || !player.Form.Visible);
            }
            Assert.Equal("en", Player.Settings["language"]);
        }
    }
}
