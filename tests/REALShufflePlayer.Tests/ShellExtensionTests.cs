/*
 * Builds the shell extension's context menu on its own, with no player running: Menu initializes a
 * new extension with the given paths and returns QueryContextMenu's result, where null means no
 * menu. The checks cover which selections get a menu and which language its two captions use. The
 * paths are only names and need not exist on disk.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace REALShufflePlayer.Tests
{
    public class ShellExtensionTests
    {
        static ContextMenuStrip Menu(params string[] paths)
        {
            var extension = new REALShufflePlayerShellExtension.REALShufflePlayerShellExtension();
            extension.Initialize(paths);
            return extension.QueryContextMenu();
        }

        [Theory]
        [InlineData(true, "/music/a.mp3")]
        [InlineData(false, "/music/b.txt")]
        [InlineData(true, "/music/b.txt", "/music/c.flac")]
        [InlineData(true, "/music/Rock")]
        [InlineData(false, "/music/C.MP3")]
        [InlineData(false, "/music/Vol.2")]
        public void MenuIsShownOnlyForSupportedItems(bool shown, params string[] paths)
        {
            // One supported file anywhere in the selection is enough, and a name without an
            // extension such as "Rock" counts, while "C.MP3" and "Vol.2" get no menu.
            Assert.Equal(shown, Menu(paths) != null);
        }

        [Theory]
        [InlineData("de-DE", "Mit REAL Shuffle Player Wiedergeben", "Zur REAL Shuffle Player Wiedergabeliste Hinzufügen")]
        [InlineData("de-CH", "Mit REAL Shuffle Player Wiedergeben", "Zur REAL Shuffle Player Wiedergabeliste Hinzufügen")]
        [InlineData("en-US", "Play with REAL Shuffle Player", "Add to REAL Shuffle Player playlist")]
        public void CaptionsFollowTheUiLanguage(string culture, string play, string add)
        {
            // The thread's UI culture is restored in finally so that later tests on this thread
            // keep their language; de-CH getting the German captions shows that only the language
            // part of the culture matters.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            try
            {
                var captions = Menu("/music/a.mp3").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Assert.Equal(new[] { play, add }, captions);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }
    }
}
