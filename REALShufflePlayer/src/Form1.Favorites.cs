using System;
using System.Diagnostics;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Microsoft.Win32;

namespace REAL_Shuffle_Player
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Keys that work while the window has focus: Ctrl+F shows or hides the search box, and
        /// Delete removes the selected songs from the playlist (not from the disk) while the search
        /// box is closed.
        /// </summary>
        private void initializeLocalHotkeys()
        {
            KeyPreview = true;
            KeyDown += new KeyEventHandler(localHotkey_KeyDown);
        }

        private void localHotkey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F)
            {
                searchButtonORHotkeyAction();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete && !searchBox.Visible)
            {
                deleteSelected(true, true, false);
                listChanged = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Briefly shows the highlighted heart to confirm that songs went to the favourites.
        /// </summary>
        private void showResponse()
        {
            heartBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + (Properties.Settings.Default.Theme != "black" ? "red" : "black") + "/heart.hover.png");
            responseTimer.Enabled = true;
        }

        private void responseTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            responseTimer.Enabled = false;
            heartBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/heart.png");
        }

        /// <summary>
        /// Appends one song to the favourites playlist file, as the context menu does for a
        /// selection.
        /// </summary>
        private void AddToFavorites(BetterListViewItem item)
        {
            showResponse();
            string favoritenPfad = appData + "\\REAL Shuffle Player\\playlists\\" + Properties.Resources.Favoriten + "(playing).rsp";
            REALShufflePlayerSongList favorites = DeserializeRSP(favoritenPfad);
            REALShufflePlayerSong song = new REALShufflePlayerSong(item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text, item.SubItems[4].Text, item.SubItems[5].Text);
            favorites.Add(song, true);
            SerializeRSP(favorites, favoritenPfad);
        }

        /// <summary>
        /// Starts the visualizer installed beside the playlists; it shows the packs whose folders
        /// under share\RSPvisuals_player are marked [ON].
        /// </summary>
        private void startVisualizer(bool fullscreen)
        {
            Process.Start(appData + "\\REAL Shuffle Player\\visualizer\\bin\\RSPvisuals_player.exe", fullscreen ? "--fullscreen" : "--windowed");
        }

        private void starteImFenstermodusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startVisualizer(false);
        }

        /// <summary>
        /// A click on the heart does what the favourites hotkey does.
        /// </summary>
        private void heartBox_Click(object sender, EventArgs e)
        {
            Message m = Message.Create(Handle, WM_HOTKEY, (IntPtr)5, IntPtr.Zero);
            WndProc(ref m);
        }
    }

    /// <summary>
    /// Registers a file type as opened by a program: the extension names the program's ProgID,
    /// which holds the description, the icon and the command line.
    /// </summary>
    internal static class FileAssociation
    {
        public static void Associate(string extension, string progID, string description, string icon, string application)
        {
            Registry.ClassesRoot.CreateSubKey(extension).SetValue("", progID);
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progID))
            {
                key.SetValue("", description);
                key.CreateSubKey("DefaultIcon").SetValue("", icon);
                key.CreateSubKey(@"shell\open\command").SetValue("", "\"" + application + "\" \"%1\"");
            }
        }
    }
}
