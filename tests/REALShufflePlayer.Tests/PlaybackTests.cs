/*
 * Plays real files through the player's handlers and checks what it plays, shows and keeps.
 * Playback runs with shuffle off, so songs follow the order added and the list wraps at its end.
 * ShuffledPrevious checks that, with shuffle on, Previous walks back through the songs played.
 * Volume uses two players in turn, the second reading back what the first saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Playback and volume.</summary>
    public class PlaybackTests
    {
        [Fact]
        public void SongsArePlayedPausedSkippedSeekedAndAdvanced()
        {
            TestEnvironment.InAgent(GetType(), nameof(Playback));
            TestEnvironment.InAgent(GetType(), nameof(ShuffledPrevious));
        }

        public static void Playback()
        {
            string music = TestEnvironment.Songs("long.flac", "a.flac", "b.flac");
            using (var player = new Player(s => s["shuffle"] = false))
            {
                player.Add(music, "long.flac", "a.flac", "b.flac");
                // long.flac lasts 30 seconds and a.flac 4, as the time labels below show; the
                // first song added plays at once, with its row in SteelBlue.
                Assert.Equal(Path.Combine(music, "long.flac"), player.Playing);
                Assert.Equal("Lena: Long", player.Do(() => player.Form.Text));
                Assert.Equal(System.Drawing.Color.SteelBlue, player.Do(() => player.Get<BetterListView>("listBox1").Items[0].BackColor));

                // playBox3_Click toggles: the first call pauses, the second resumes.
                player.Raise("playBox3_Click");
                Assert.False(player.PlayerOne.IsPlaying);
                player.Raise("playBox3_Click");
                Assert.True(player.PlayerOne.IsPlaying);

                // A user's seek on the slider moves the player and shows the new time.
                Player.Wait(() => player.PlayerOne.Length > 0);
                // The slider counts milliseconds: 15000 on the 30-second song gives a position
                // near 0.5, with slack for playback moving on, and the label 00:15/00:30.
                player.Do(() => player.Get<MediaSlider.MediaSlider>("mediaSlider1").Value = 15000);
                Assert.InRange(player.PlayerOne.Position, 0.45f, 0.55f);
                Assert.Equal("00:15/00:30", player.Do(() => player.Get<Label>("label1").Text));

                // Near the end the next song starts by itself.
                player.Do(() => player.Get<MediaSlider.MediaSlider>("mediaSlider1").Value = 28000);
                Player.Wait(() => player.Playing == Path.Combine(music, "a.flac"));
                Player.Wait(() => player.Do(() => player.Get<Label>("label1").Text).EndsWith("/00:04"));

                // Previous and Next step through the list's order, and activating the selected row
                // 2 plays b.flac.
                player.Raise("previousBox5_Click");
                Assert.Equal(Path.Combine(music, "long.flac"), player.Playing);
                player.Raise("nextBox4_Click");
                Assert.Equal(Path.Combine(music, "a.flac"), player.Playing);

                // The list is cast to ListView so that its plain Items and Selected are used.
                player.Do(() => ((ListView)player.Get<BetterListView>("listBox1")).Items[2].Selected = true);
                player.Raise("listBox1_ItemActivate");
                Assert.Equal(Path.Combine(music, "b.flac"), player.Playing);

                // With nothing selected, a double-click on the empty space below the rows activates nothing.
                player.Do(() =>
                {
                    ListView view = player.Get<BetterListView>("listBox1");
                    view.SelectedIndices.Clear();
                    // item_control, a private Control field of ListView that the test treats as
                    // the rows' area, gets its double-click raised directly with the selection
                    // cleared, and b.flac must keep playing.
                    object rows = typeof(ListView).GetField("item_control", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows, new object[] { EventArgs.Empty });
                });
                Assert.Equal(Path.Combine(music, "b.flac"), player.Playing);

                // A song whose file is gone is dropped and the one after it plays.
                File.Delete(Path.Combine(music, "long.flac"));
                // After b.flac the list wraps to long.flac, now deleted, so that song is dropped
                // and a.flac plays, leaving the titles Alpha and Beta.
                player.Raise("nextBox4_Click");
                Assert.Equal(Path.Combine(music, "a.flac"), player.Playing);
                Assert.Equal(new[] { "Alpha", "Beta" }, player.Column("listBox1", 0));
            }
        }

        // With shuffle on and smart shuffle off, Previous steps back through the songs played.
        public static void ShuffledPrevious()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac");
            using (var player = new Player(s => { s["shuffle"] = true; s["ishuffle"] = false; }))
            {
                player.Add(music, "a.flac", "b.flac", "c.flac");
                string[] paths = player.Column("listBox1", 5);
                // Rows 0, 1, 2 and 1 are played in turn, so from row 1 Previous gives 2, then 1,
                // then 0, following the history rather than the list; the paths are read once
                // after Add and indexed by row.
                foreach (int row in new[] { 0, 1, 2, 1 })
                {
                    player.Do(() => { foreach (ListViewItem item in ((ListView)player.Get<BetterListView>("listBox1")).Items) item.Selected = item.Index == row; });
                    player.Raise("listBox1_ItemActivate");
                }
                foreach (int row in new[] { 2, 1, 0 })
                {
                    player.Raise("previousBox5_Click");
                    Assert.Equal(paths[row], player.Playing);
                }
            }
        }

        [Fact]
        public void TheMouseWheelOverTheSpeakerSetsTheVolumeAndBothVolumeAndMuteAreKept()
        {
            TestEnvironment.InAgent(GetType(), nameof(Volume));
        }

        public static void Volume()
        {
            // Each notch is sent with the form as sender; from 97 one notch up gives 100, a second
            // stays capped at 100, and two notches down give 90, five per notch.
            Action<Player, int> wheel = (player, delta) => player.Do(() => player.Call("MouseWheelHandler", player.Form, new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta)));
            using (var player = new Player(s => s["volume"] = 97))
            {
                player.Raise("muteBox_MouseEnter");
                // Hovering the mute box swaps the slider for progressBar1, which shows the volume.
                Assert.True(player.Do(() => player.Get<ProgressBar>("progressBar1").Visible && !player.Get<MediaSlider.MediaSlider>("mediaSlider1").Visible));
                wheel(player, 120);
                Assert.Equal(100, player.PlayerOne.Volume);
                wheel(player, 120);
                Assert.Equal(100, player.Do(() => player.Get<ProgressBar>("progressBar1").Value));
                wheel(player, -120);
                wheel(player, -120);
                Assert.Equal(90, player.PlayerOne.Volume);
                Assert.Equal("Volume: 90%", player.Do(() => player.Form.Text));
                player.Raise("muteBox_Click");
                Assert.True(player.PlayerOne.Mute);
            }
            // A new player reads back the saved volume of 90 and the mute; unmuting then saves
            // false.
            using (var player = new Player())
            {
                Assert.Equal(90, player.PlayerOne.Volume);
                Assert.True(player.PlayerOne.Mute);
                player.Raise("muteBox_Click");
                Assert.False(player.PlayerOne.Mute);
                Assert.Equal(false, Player.Settings["mute"]);
            }
        }
    }
}
