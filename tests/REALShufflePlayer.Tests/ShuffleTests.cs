/*
 * Covers plain, smart and real shuffle, the queue and bitrate sorting. Each Fact hands a static
 * method to TestEnvironment.InAgent; that method starts a Player on generated songs, triggers form
 * handlers by name, and reads the outcome from list columns, the saved settings and private
 * members reached through Call, Get and Set. In these checks column 5 of listBox1 holds the songs
 * still to be drawn and listBox2 holds the songs already played. Draws points HTTP traffic at
 * addresses that cannot give a usable number.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Plain, smart and real shuffle, and the queue.</summary>
    public class ShuffleTests
    {
        [Fact]
        public void SmartShuffleMovesPlayedSongsAsideAndRealShuffleAsksRandomOrg()
        {
            TestEnvironment.InAgent(GetType(), nameof(SmartShuffle));
        }

        public static void SmartShuffle()
        {
            // requests gathers what reaches TestEnvironment.OwnServer, so the random.org query
            // made by the next-song draw can be checked afterwards.
            var requests = new StringBuilder();
            TestEnvironment.OwnServer(requests);
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac");
            using (var player = new Player())
            {
                // Before any song is played, resetting the played songs finds nothing to do.
                player.Raise("setzeAbgespielteLiederZurückToolStripMenuItem_Click");
                player.Add(music, "a.flac", "b.flac", "c.flac");
                string first = player.Playing;
                player.Raise("nextBox4_Click");
                // After one step forward the first song has moved to listBox2, and two of the
                // three songs remain in listBox1.
                Assert.Equal(new[] { first }, player.Column("listBox2", 5));
                Assert.Equal(2, player.Column("listBox1", 5).Length);
                // The query asks for a single integer starting at 0; the upper bound is left out
                // of the check.
                Assert.Contains("GET http://www.random.org/integers/?num=1&min=0&max=", requests.ToString());

                player.Raise("previousBox5_Click");
                Assert.Equal(first, player.Playing);

                player.Raise("setzeAbgespielteLiederZurückToolStripMenuItem_Click");
                Assert.Empty(player.Column("listBox2", 5));
                Assert.Equal(3, player.Column("listBox1", 5).Length);

                // Plain shuffle keeps every song in the list.
                player.Raise("lightBox_Click");
                // lightBox_Click switches the ishuffle setting off; with it off, two steps forward
                // move nothing into listBox2.
                Assert.False((bool)Player.Settings["ishuffle"]);
                player.Raise("nextBox4_Click");
                player.Raise("nextBox4_Click");
                Assert.Equal(3, player.Column("listBox1", 5).Length);
                Assert.Empty(player.Column("listBox2", 5));
            }
        }

        [Fact]
        public void WithoutRandomOrgOrWithRealShuffleOffTheDrawStillNeverRepeatsThePlayingSong()
        {
            TestEnvironment.InAgent(GetType(), nameof(Draws));
        }

        public static void Draws()
        {
            // Nothing answers on this port, so random.org cannot be reached.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
            string music = TestEnvironment.Songs("a.flac", "b.flac");
            using (var player = new Player(s => s["shuffle"] = false))
            {
                // An answer that is no number, before any song is started: the draw still falls in the list.
                var busy = new TcpListener(IPAddress.Loopback, 0);
                busy.Start();
                new Thread(() =>
                {
                    while (true)
                        using (TcpClient client = busy.AcceptTcpClient())
                        using (var reader = new StreamReader(client.GetStream()))
                        {
                            while (reader.ReadLine() != "") { }
                            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 5\r\nConnection: close\r\n\r\nbusy\n");
                            client.GetStream().Write(answer, 0, answer.Length);
                        }
                }) { IsBackground = true }.Start();
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)busy.LocalEndpoint).Port);
                // Each of the twenty draws runs on the window's thread through Do, before any song
                // has been added, and reaches the stub through the proxy set above.
                int[] draws = Enumerable.Range(0, 20).Select(i => player.Do(() => (int)player.Call("GetRandom", 2))).ToArray();
                Assert.Contains(1, draws);
                Assert.DoesNotContain(-1, draws);
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");

                player.Add(music, "a.flac", "b.flac");
                // With the shuffle setting off, adding starts the first song, index 0.
                Assert.Equal(Path.Combine(music, "a.flac"), player.Playing);
                for (int i = 0; i < 10; i++)
                    Assert.Equal(1, player.Do(() => player.Call("GetRandom", 2)));
                player.Do(() => player.Get<ToolStripMenuItem>("echtenShuffleDeaktivierenToolStripMenuItem").PerformClick());
                Assert.False((bool)Player.Settings["realShuffle"]);
                for (int i = 0; i < 10; i++)
                    Assert.Equal(1, player.Do(() => player.Call("GetRandom", 2)));
                // With a basis of 1 the only possible index is 0, which the draw returns even
                // though that is the playing song.
                Assert.Equal(0, player.Do(() => player.Call("GetRandom", 1)));

                // A draw is kept while the list keeps its size, and made again when it changes.
                player.Do(() => { player.Set("random", -5); player.Call("refreshRandomIfNecessary"); });
                Assert.Equal(1, player.Get<int>("random"));
                // randomBasis 2 matches the list's two songs, so the stored 0 is kept; changing
                // the basis to 5 then forces a new draw, which again lands on 1.
                player.Do(() => { player.Set("random", 0); player.Set("randomBasis", 2); player.Call("refreshRandomIfNecessary"); });
                Assert.Equal(0, player.Get<int>("random"));
                player.Do(() => { player.Set("randomBasis", 5); player.Call("refreshRandomIfNecessary"); });
                Assert.Equal(1, player.Get<int>("random"));
            }
        }

        [Fact]
        public void QueuedSongsPlayNextUntilTheQueueIsReset()
        {
            TestEnvironment.InAgent(GetType(), nameof(Queue));
        }

        public static void Queue()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac");
            using (var player = new Player(s => s["shuffle"] = false))
            {
                player.Add(music, "a.flac", "b.flac", "c.flac");
                // Queuing c.flac (row 2) makes the next step play it instead of b.flac, which
                // plain order would give.
                player.ContextMenu("listBox1", 2, "Add to queue");
                player.Raise("nextBox4_Click");
                Assert.Equal(Path.Combine(music, "c.flac"), player.Playing);

                player.ContextMenu("listBox1", 0, "Add to queue");
                player.Raise("setzeEingereiheteLiederZurückToolStripMenuItem_Click");
                player.Raise("nextBox4_Click");
                Assert.Equal(Path.Combine(music, "a.flac"), player.Playing);
            }
        }

        [Fact]
        public void TheBitrateColumnSortsByNumberBothWays()
        {
            TestEnvironment.InAgent(GetType(), nameof(Sorting));
        }

        public static void Sorting()
        {
            string music = TestEnvironment.Songs("a.flac", "b.flac", "c.flac");
            using (var player = new Player(s => s["shuffle"] = false))
            {
                player.Add(music, "a.flac", "b.flac", "c.flac");
                player.Do(() =>
                {
                    var list = player.Get<BetterListView>("listBox1");
                    // The values are text: sorted as strings they would read "1000", "320", "96",
                    // so the ascending 96, 320, 1000 shows a numeric compare.
                    list.Items[0].SubItems[4].Text = "1000";
                    list.Items[1].SubItems[4].Text = "96";
                    list.Items[2].SubItems[4].Text = "320";
                });
                // OnColumnClick is protected on ListView, so reflection raises it on the window's
                // thread, the way a header click on column 4 would.
                Action header = () => player.Do(() => typeof(ListView).GetMethod("OnColumnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(player.Get<BetterListView>("listBox1"), new object[] { new ColumnClickEventArgs(4) }));
                header();
                Assert.Equal(new[] { "96", "320", "1000" }, player.Column("listBox1", 4));
                // A second click on the same column reverses the order.
                header();
                Assert.Equal(new[] { "1000", "320", "96" }, player.Column("listBox1", 4));
            }
        }
    }
}
