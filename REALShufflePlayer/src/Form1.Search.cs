/*
 * Runs the main form's global hotkeys, its search view, loading of saved playlists and the dialog
 * for removing or deleting tracks and playlists. WndProc maps WM_HOTKEY ids 1 to 5 to next,
 * previous, play toggle, change playlist and favorites, and hotkey_FormClosing registers those
 * same ids. For search, each keystroke restarts the delay timer, and when the timer fires suche
 * copies matches from listBox1 and listBox2 into listBox3; the searched columns come from the
 * searchIndices setting, which the Suche menu edits. The shared focus flag is set to false while a
 * dialog or the search view is open, and the handlers that close them set it back to true. Each
 * playlist is a pair of "(played)" and "(playing)" .rsp files in the playlists folder under
 * appData, and the load and delete methods build these names the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Implementation;
using ComponentOwl.BetterListView;
using NetSerializer;
using Microsoft.WindowsAPICodePack.Dialogs;
using Declarations.Media;
using Declarations.Players;
using Microsoft.WindowsAPICodePack.Taskbar;
using TagLib;
using System.Timers;
using System.Security.Cryptography;
using System.Drawing;
using Microsoft.Win32;
using System.Xml.Serialization;
using XDMessaging;

namespace REAL_Shuffle_Player
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each hotkey id is tested on its own, and base.WndProc runs for every message, hotkey or
        /// not, so the form's normal message handling continues.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY && (int)m.WParam == 1)
            {
                nextTrack(false);
            }
            if (m.Msg == WM_HOTKEY && (int)m.WParam == 2)
            {
                previousTrack();
            }
            if (m.Msg == WM_HOTKEY && (int)m.WParam == 3)
            {
                // Id 3 is a toggle: while playerOne reports playing it calls play(false), and
                // otherwise it calls play(true).
                if (playerOne.IsPlaying)
                {
                    play(false);
                }
                else
                {
                    play(true);
                }
            }
            if (m.Msg == WM_HOTKEY && (int)m.WParam == 4)
            {
                changePlaylist();
            }
            if (m.Msg == WM_HOTKEY && (int)m.WParam == 5)
            {
                // Adding to favorites needs a current item; without one an error TaskDialog is
                // shown instead.
                if (activeItem.Item != null)
                {
                    AddToFavorites(activeItem.Item);
                }
                else
                {
                    TaskDialog error = new TaskDialog();
                    error.Caption = Properties.Resources.Fehler;
                    error.InstructionText = Properties.Resources.Derzeit_ist_kein_Lied_ausgewäh;
                    error.Text = Properties.Resources.Sie_können_diese_Funktion_nur_;
                    error.Icon = TaskDialogStandardIcon.Error;
                    // focus is false while the error dialog is open and becomes true again once
                    // Show returns.
                    focus = false;
                    error.Show();
                    focus = true;
                }
            }
            base.WndProc(ref m);
        }

        #region Raise-Events
        private void hotkeysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The editor opens only while focus is true, so a second Form2 cannot be opened while
            // one is showing. Form2 is shown modeless, and focus stays false until
            // hotkey_FormClosing sets it back.
            if (focus)
            {
                Form2 hotkey = new Form2();
                focus = false;
                hotkey.Show();
                hotkey.FormClosing += new FormClosingEventHandler(hotkey_FormClosing);
            }
        }

        /// <summary>
        /// Each hotkey id is unregistered before it is registered again with the saved key. Without
        /// this, RegisterHotKey would keep the old key combination for the same window and id.
        /// The modifier is MOD_CONTROL plus MOD_SHIFT, so every hotkey is Ctrl+Shift+key.
        /// </summary>
        private void hotkey_FormClosing(object sender, FormClosingEventArgs e)
        {
            focus = true;
            NativeMethods.UnregisterHotKey(this.Handle, 1);
            NativeMethods.UnregisterHotKey(this.Handle, 2);
            NativeMethods.UnregisterHotKey(this.Handle, 3);
            NativeMethods.UnregisterHotKey(this.Handle, 4);
            NativeMethods.UnregisterHotKey(this.Handle, 5);
            NativeMethods.RegisterHotKey(this.Handle, 1, MOD_CONTROL + MOD_SHIFT, (int)REAL_Shuffle_Player.Properties.Settings.Default.NextGlobalHotkey);
            NativeMethods.RegisterHotKey(this.Handle, 2, MOD_CONTROL + MOD_SHIFT, (int)REAL_Shuffle_Player.Properties.Settings.Default.PreviousGlobalHotkey);
            NativeMethods.RegisterHotKey(this.Handle, 3, MOD_CONTROL + MOD_SHIFT, (int)REAL_Shuffle_Player.Properties.Settings.Default.PauseGlobalHotkey);
            NativeMethods.RegisterHotKey(this.Handle, 4, MOD_CONTROL + MOD_SHIFT, (int)REAL_Shuffle_Player.Properties.Settings.Default.ChangePlaylistGlobalHotkey);
            NativeMethods.RegisterHotKey(this.Handle, 5, MOD_CONTROL + MOD_SHIFT, (int)REAL_Shuffle_Player.Properties.Settings.Default.FavoritesGlobalHotkey);
        }
        /// <summary>
        /// Parses the comma-separated searchIndices setting into column indices. For example,
        /// "0,3,5" gives {0, 3, 5}. Any parse failure, such as a non-numeric entry, falls back to
        /// {0, 1}, which are the columns of titelToolStripMenuItem and künstlerToolStripMenuItem.
        /// </summary>
        private int[] searchIndices()
        {
            try
            {
                string[] strArray = Properties.Settings.Default.searchIndices.Split(',');
                return strArray.Select(s => int.Parse(s)).ToArray();
            }
            catch (Exception)
            {
                return new int[] { 0, 1 };
            }
        }
        /// <summary>
        /// Rebuilds the check marks from the stored setting each time the menu is entered. All four
        /// items are cleared first, then ids 0, 1, 3 and 5 check titel, künstler, album and pfad;
        /// any other id is ignored.
        /// </summary>
        private void sucheToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            titelToolStripMenuItem.Checked = false;
            künstlerToolStripMenuItem.Checked = false;
            albumToolStripMenuItem.Checked = false;
            pfadToolStripMenuItem.Checked = false;

            foreach (int id in this.searchIndices())
            {
                if (id == 0)
                {
                    titelToolStripMenuItem.Checked = true;
                }
                else if (id == 1)
                {
                    künstlerToolStripMenuItem.Checked = true;
                }
                else if (id == 3)
                {
                    albumToolStripMenuItem.Checked = true;
                }
                else if (id == 5)
                {
                    pfadToolStripMenuItem.Checked = true;
                }
            }

        }
        /// <summary>
        /// Cancelling a close caused by an item click keeps the dropdown open, so several search
        /// columns can be toggled in one visit.
        /// </summary>
        private void SucheDropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Flips the sender's check state, then stores the checked columns in the setting and in
        /// searchSettings.
        /// </summary>
        private void searchToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem Item = (ToolStripMenuItem)sender;

            if (!Item.Checked)
            {
                Item.Checked = true;
            }
            else
            {
                Item.Checked = false;
            }

            // At least one column must stay searched. If the flip left nothing checked, the sender
            // is re-checked and the method returns before the setting is changed.
            if (!sucheToolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>().Any(menuItem => menuItem.Checked))
            {
                Item.Checked = true;
                MessageBox.Show(Properties.Resources.Es_muss_mindestens_eine_Suche_);
                return;
            }

            // The ids follow the order of DropDownItems. If pfad and titel are checked, the list
            // holds 5 and 0 in whichever order those two items appear in the menu.
            List<int> searchList = new List<int>();

            foreach (ToolStripMenuItem searchItem in sucheToolStripMenuItem.DropDownItems)
            {
                if (searchItem.Checked)
                {
                    if (searchItem == künstlerToolStripMenuItem)
                    {
                        searchList.Add(1);
                    }
                    else if (searchItem == titelToolStripMenuItem)
                    {
                        searchList.Add(0);
                    }
                    else if (searchItem == pfadToolStripMenuItem)
                    {
                        searchList.Add(5);
                    }
                    else if (searchItem == albumToolStripMenuItem)
                    {
                        searchList.Add(3);
                    }
                }
            }

            // The setting is saved in the same comma format that searchIndices parses.
            // searchSettings is rebuilt for case-insensitive substring matching over exactly these
            // columns, with search highlighting updated.
            Properties.Settings.Default.searchIndices = string.Join(",", searchList);
            Properties.Settings.Default.Save();
            this.searchSettings = new BetterListViewSearchSettings(BetterListViewSearchMode.Substring, BetterListViewSearchOptions.UpdateSearchHighlight | BetterListViewSearchOptions.IgnoreCase, searchList.ToArray());
        }
        /// <summary>
        /// Runs when the delay timer fires after typing stops. Non-empty text triggers a search,
        /// and empty text returns to the normal view. The text is then recorded in search.
        /// </summary>
        private void delay_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (searchBox.Text != string.Empty)
            {
                suche();
            }
            else
            {
                normalansicht();
            }
            search = searchBox.Text;
        }
        /// <summary>
        /// Toggles search mode. Opening it hides comboBox1, re-runs any text already in the box and
        /// focuses the box. Closing it restores the normal view. focus is cleared at the start and
        /// set true again only on the closing path.
        /// </summary>
        private void searchButtonORHotkeyAction()
        {
            focus = false;
            coverMode(false);
            if (!searchBox.Visible)
            {
                comboBox1.Visible = false;
                searchBox.Visible = true;
                if (searchBox.Text != string.Empty)
                {
                    suche();
                }
                searchBox.Focus();
            }
            else
            {
                comboBox1.Visible = true;
                searchBox.Visible = false;
                normalansicht();
                focus = true;
            }
        }
        private void searchButton_Click(object sender, EventArgs e)
        {
            searchButtonORHotkeyAction();
        }
        /// <summary>
        /// Stopping and restarting the timer on every keystroke means delay_Elapsed fires only once
        /// typing has paused for the timer's interval.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            delay.Stop();
            delay.Start();
        }
        /// <summary>
        /// Fills listBox3 with matches from listBox1 followed by matches from listBox2. Cloned
        /// collections are added, so listBox3 gets copies and the original items stay where they
        /// are. BeginUpdate and EndUpdate batch the redraw of the clear and both AddRange calls.
        /// </summary>
        private void suche()
        {
            this.suchansicht();
            listBox3.BeginUpdate();
            listBox3.Items.Clear();
            listBox3.Items.AddRange((BetterListViewItemCollection)(listBox1.FindItemsWithText(searchBox.Text, searchSettings)).Clone());
            listBox3.Items.AddRange((BetterListViewItemCollection)(listBox2.FindItemsWithText(searchBox.Text, searchSettings)).Clone());
            listBox3.Visible = true;
            listBox3.EndUpdate();
        }
        /// <summary>
        /// Shows only listBox3 and the search box, and hides comboBox1, label2 and the cover view.
        /// </summary>
        private void suchansicht()
        {
            focus = false;
            listBox3.Visible = true;
            listBox1.Visible = false;
            listBox2.Visible = false;
            searchBox.Visible = true;
            comboBox1.Visible = false;
            label2.Visible = false;
            coverMode(false);
        }
        /// <summary>
        /// Does nothing while the form is minimized. listBox2 and label2 are shown only when both
        /// shuffle and ishuffle are set, and listBox1 then gets the form height minus 350;
        /// otherwise it gets the height minus 193. For a form 800 high this gives 450 or 607.
        /// </summary>
        private void normalansicht()
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                listBox3.Visible = false;
                listBox1.Visible = true;
                if (Properties.Settings.Default.shuffle)
                {
                    if (Properties.Settings.Default.ishuffle)
                    {
                        listBox2.Visible = true;
                        label2.Visible = true;
                        listBox1.Height = (Size.Height - 350);
                    }
                    else
                    {
                        listBox2.Visible = false;
                        label2.Visible = false;
                        listBox1.Height = (Size.Height - (193));
                    }
                }
                else
                {
                    listBox2.Visible = false;
                    label2.Visible = false;
                    listBox1.Height = (Size.Height - (193));
                }
                searchBox.Visible = false;
                comboBox1.Visible = true;
                coverMode(false);
                // Search highlighting left by FindItemsWithText is removed from both source lists.
                listBox1.RemoveSearchHighlight();
                listBox2.RemoveSearchHighlight();
            }
        }
        private void listBox3_ItemActivate(object sender, EventArgs e)
        {
            // The normal view is restored first so the list that Activate targets is visible
            // again.
            this.normalansicht();
            focus = true;
            try
            {
                // Looks up the selected result's column 5 in listBox1 as a case-sensitive prefix
                // match on that column only. The listBox2 lookup runs only if this attempt throws,
                // so a null result here is passed to Activate as it is.
                Activate(listBox1.FindItemWithText(this.listBox3.SelectedItems[0].SubItems[5].Text,
                    new BetterListViewSearchSettings(BetterListViewSearchMode.Prefix, BetterListViewSearchOptions.None, new[] { 5 })), this.listBox1, true, false);
            }
            catch (Exception)
            {
                Activate(listBox2.FindItemWithText(this.listBox3.SelectedItems[0].SubItems[5].Text,
                    new BetterListViewSearchSettings(BetterListViewSearchMode.Prefix, BetterListViewSearchOptions.None, new[] { 5 })), this.listBox2, true, false);
            }
        }
        /// <summary>
        /// Moves every listBox2 item, as clones, to the end of listBox1 and then empties listBox2.
        /// When the active item is not in listBox1, updateHighlight(true) is called before the
        /// move.
        /// </summary>
        private void normalizeListBoxes()
        {
            if (activeItem.Item != null)
            {
                if (!activeItem.isListBox1)
                {
                    activeItem.updateHighlight(true);
                }
            }
            listBox1.BeginUpdate();
            listBox1.Items.AddRange((BetterListViewItemCollection)(listBox2.Items).Clone());
            listBox1.EndUpdate();
            listBox2.Items.Clear();
        }
        /// <summary>
        /// Stops playback and clears both lists, the media, the active item, the cover, the
        /// position slider and the time label, and resets the window title.
        /// </summary>
        private void clearAndReset()
        {
            play(false);
            listBox1.Items.Clear();
            listBox2.Items.Clear();
            playerOne.Stop();
            mediaOne = null;
            activeItem.Item = null;
            cover = null;
            coverMode(false);
            mediaSlider1.Value = 0;
            label1.Text = "00:00/00:00";
            if (!easteregg) { this.Text = "REAL Shuffle Player"; } else { this.Text = "REAL Shuffle Player (Hooray, it's my birthday!)"; }
            // An InvalidOperationException from the taskbar call is ignored so that it does not
            // interrupt the reset.
            try
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
            }
            catch (System.InvalidOperationException)
            { }
        }
        /// <summary>
        /// Loads a folder playlist from its two .rsp files, with names built by pathtosave. For
        /// "C:\Music" the files are "C=§Music(played).rsp" and "C=§Music(playing).rsp".
        /// </summary>
        private void loadDirectory(string path)
        {
            if (Properties.Settings.Default.shuffle)
            {
                // With shuffle and ishuffle both set, the played file goes into listBox2 and the
                // playing file into listBox1. In every other case both files go into listBox1,
                // played first.
                if (Properties.Settings.Default.ishuffle)
                {
                    this.clearAndReset();
                    AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(played).rsp", listBox2, false);
                    AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(playing).rsp", listBox1, true);
                }
                else
                {
                    this.clearAndReset();
                    AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(played).rsp", listBox1, false);
                    AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(playing).rsp", listBox1, true);
                }
            }
            else
            {
                this.clearAndReset();
                AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(played).rsp", listBox1, false);
                AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(playing).rsp", listBox1, true);
            }
            // refreshNow is set only when something was loaded into listBox1. The folder
            // collection is built afterwards in either case.
            if (listBox1.Items.Count != 0)
            {
                refreshNow = true;
            }
            this.createFullFolderCollection(true, path);


        }
        /// <summary>
        /// Same loading split as loadDirectory, but the playlist name is used in the file names
        /// unchanged, without pathtosave. refreshNow is set unconditionally before
        /// createFullCollection runs.
        /// </summary>
        private void loadplaylists(string name)
        {
            if (Properties.Settings.Default.shuffle)
            {
                if (Properties.Settings.Default.ishuffle)
                {
                    this.clearAndReset();
                    AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + name + "(played).rsp", listBox2, false);
                    AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + name + "(playing).rsp", listBox1, true);
                }
                else
                {
                    this.clearAndReset();
                    AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + name + "(played).rsp", listBox1, false);
                    AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + name + "(playing).rsp", listBox1, true);
                }
            }
            else
            {
                this.clearAndReset();
                AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + name + "(played).rsp", listBox1, false);
                AddRSP(appData + "\\REAL Shuffle Player\\playlists\\" + name + "(playing).rsp", listBox1, true);
            }
            refreshNow = true;
            this.createFullCollection(true);

        }

        private void saveBox6_Click(object sender, EventArgs e)
        {
            if (focus)
            {
                // Saving applies only to playlists whose entry is not an existing folder; for a
                // folder playlist a message is shown instead.
                if (!Directory.Exists(comboBox1.SelectedItem.ToString()))
                {
                    focus = false;
                    dialog.Show();
                    // The handler is detached before it is attached, so repeated clicks on the
                    // reused dialog leave exactly one dialog_FormClosing subscription.
                    dialog.FormClosing -= new FormClosingEventHandler(dialog_FormClosing);
                    dialog.FormClosing += new FormClosingEventHandler(dialog_FormClosing);
                    // Index 0 gets the default new-playlist name as a suggestion; any other entry
                    // suggests its own name.
                    if (comboBox1.SelectedIndex != 0)
                    {
                        dialog.textBox1.Text = comboBox1.SelectedItem.ToString();
                    }
                    else
                    {
                        dialog.textBox1.Text = Properties.Resources.Neue_Playlist;
                    }
                }
                else { MessageBox.Show(Properties.Resources.Nicht_notwendig_möglich_im_Ord); }
            }
        }
        /// <summary>
        /// Builds the removal TaskDialog with command links that depend on the selected entry. A
        /// folder entry offers removing the folder playlist, deleting the current track from disk
        /// and, when rows are selected, deleting the selection. Index 0 offers clearing, removing
        /// or deleting the current track, and the selection actions. Other playlists add deleting
        /// the playlist itself, unless the entry is the Favoriten one.
        /// </summary>
        private void trashBox2_Click(object sender, EventArgs e)
        {
            // td4 is kept in a field so each link's handler can close it.
            td4 = new TaskDialog();
            td4.InstructionText = Properties.Resources.Entscheiden_Sie;
            td4.Icon = TaskDialogStandardIcon.Information;
            td4.Caption = "REAL Shuffle Player";
            TaskDialogCommandLink CommandLinkDeletePlaylist = new TaskDialogCommandLink("deletePlaylistFromDisk", Properties.Resources.WiedergabelisteVonDerFestplatteLöschen, Properties.Resources.IhrePlaylistVonIhrerFestplatteEntfernt);
            TaskDialogCommandLink CommandLinkClearList = new TaskDialogCommandLink("clearList", Properties.Resources.WiedergabelisteLeeren, Properties.Resources.DerInhaltIhrerWiedergabelisteWirdEntfernt);
            TaskDialogCommandLink CommandLinkRemoveCurrent = new TaskDialogCommandLink("removeCurrent", Properties.Resources.AktuellAbgespieltenTitelEntfernen, Properties.Resources.DerAktuellAbgespielteTitelWirdEntfernt);
            TaskDialogCommandLink CommandLinkDeleteCurrent = new TaskDialogCommandLink("titel", Properties.Resources.AktuellAbgespieltenTitelVonDerFestplatteLöschen, Properties.Resources.DerAktuellAbgespielteTitelWirdVonDerFestplatteGelöscht);
            TaskDialogCommandLink CommandLinkRemoveSelection = new TaskDialogCommandLink("removeSelected", Properties.Resources.MarkierteLiederAusDerPlaylistEntfernen, Properties.Resources.AlleMarkiertenLiederWerdenAusDerPlaylistEntferntTippSieKönnenAuchDieENTFTasteBenutzen);
            TaskDialogCommandLink CommandLinkDeleteSelection = new TaskDialogCommandLink("deleteSelected", Properties.Resources.MarkierteLiederVonDerFestplatteLöschen2, Properties.Resources.AlleMarkiertenLiederWerdenVonDerFestplatteGelöscht);
            TaskDialogCommandLink CommandLinkremoveFolderPlaylist = new TaskDialogCommandLink("removeFolderPlaylist", Properties.Resources.OrdnerPlaylistEntfernen, Properties.Resources.IhreOrdnerPlaylistWirdEntfernt);
            CommandLinkDeletePlaylist.Click += new EventHandler(deletePlaylist_Click);
            CommandLinkClearList.Click += new EventHandler(clearList_Click);
            CommandLinkRemoveCurrent.Click += new EventHandler(removeActiveTrack_Click);
            CommandLinkDeleteCurrent.Click += new EventHandler(deleteCurrentTD_Click);
            CommandLinkRemoveSelection.Click += new EventHandler(removeSelected_Click);
            CommandLinkDeleteSelection.Click += new EventHandler(deleteSelectedTD_Click);
            CommandLinkremoveFolderPlaylist.Click += new EventHandler(removeFolderPlaylistTD_Click);
            if (Directory.Exists(comboBox1.SelectedItem.ToString()))
            {
                td4.Controls.Add(CommandLinkremoveFolderPlaylist);
                td4.Controls.Add(CommandLinkDeleteCurrent);

                if (listBox1.SelectedItems.Count != 0 || listBox2.SelectedItems.Count != 0)
                {
                    td4.Controls.Add(CommandLinkDeleteSelection);
                }
            }
            else
            {
                if (comboBox1.SelectedIndex == 0)
                {
                    td4.Controls.Add(CommandLinkClearList);
                    td4.Controls.Add(CommandLinkRemoveCurrent);
                    td4.Controls.Add(CommandLinkDeleteCurrent);

                    if (listBox1.SelectedItems.Count != 0 || listBox2.SelectedItems.Count != 0)
                    {
                        td4.Controls.Add(CommandLinkRemoveSelection);
                        td4.Controls.Add(CommandLinkDeleteSelection);
                    }
                }
                else
                {
                    if (comboBox1.SelectedItem.ToString() != Properties.Resources.Favoriten)
                    {
                        td4.Controls.Add(CommandLinkDeletePlaylist);
                    }
                    td4.Controls.Add(CommandLinkClearList);
                    td4.Controls.Add(CommandLinkRemoveCurrent);
                    td4.Controls.Add(CommandLinkDeleteCurrent);

                    if (listBox1.SelectedItems.Count != 0 || listBox2.SelectedItems.Count != 0)
                    {
                        td4.Controls.Add(CommandLinkRemoveSelection);
                        td4.Controls.Add(CommandLinkDeleteSelection);
                    }
                }
            }
            td4.StandardButtons = TaskDialogStandardButtons.Cancel;
            focus = false;
            // Each link's handler sets focus back to true itself, so only a Cancel result restores
            // it here.
            TaskDialogResult result = td4.Show();
            if (result == TaskDialogResult.Cancel) { focus = true; }
        }

        private void removeFolderPlaylistTD_Click(object sender, EventArgs e)
        {
            // Uses pathtosave, as loadDirectory does, so the same two files are deleted.
            System.IO.File.Delete(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(comboBox1.SelectedItem.ToString()) + "(playing).rsp");
            System.IO.File.Delete(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(comboBox1.SelectedItem.ToString()) + "(played).rsp");
            // dontSave is set again after refreshComboBox, so it is true at the moment the
            // selection switches to index 0.
            this.dontSave = true;
            this.refreshComboBox();
            this.dontSave = true;
            comboBox1.SelectedIndex = 0;
            focus = true;
            td4.Close();
        }

        private void deleteSelectedTD_Click(object sender, EventArgs e)
        {
            // The third argument is the only difference from removeSelected_Click: true here and
            // false there.
            deleteSelected(true, true, true);
            focus = true;
            td4.Close();
        }

        private void deleteCurrentTD_Click(object sender, EventArgs e)
        {
            removeActiveTrack(true);
            focus = true;
            td4.Close();
        }

        private void removeSelected_Click(object sender, EventArgs e)
        {
            deleteSelected(true, true, false);
            focus = true;
            td4.Close();
        }

        private void removeActiveTrack_Click(object sender, EventArgs e)
        {
            removeActiveTrack(false);
            focus = true;
            td4.Close();
        }
        private void removeActiveTrack(bool fromDisk)
        {
            // Before any song is played there is no current song to remove.
            if (this.activeItem.Item == null)
                return;
            // Column 5 holds the file path, which is later passed to FileInfo.
            string path = this.activeItem.Item.SubItems[5].Text;
            // Advances up to six times until the active item's path changes. If the first
            // nextTrack already moves to another file, it is called once; if the same path keeps
            // coming back, the loop gives up after six calls.
            for (int i = 0; path == this.activeItem.Item.SubItems[5].Text && i < 6; i++)
            {
                nextTrack(false);
            }
            if (path != this.activeItem.Item.SubItems[5].Text)
            {
                // listBox2 is searched before listBox1. If the path is in neither list, nothing is
                // removed and listChanged is not set.
                BetterListViewItem remove = listBox2.FindItemWithText(path, findSettings);
                if (remove == null)
                {
                    remove = listBox1.FindItemWithText(path, findSettings);
                    if (remove != null)
                    {
                        listBox1.Items.Remove(remove);
                        if (fromDisk)
                        {
                            try
                            {
                                FileInfo info = new FileInfo(path);
                                // Resetting the attributes to Normal clears ReadOnly first, since
                                // deleting a read-only file fails.
                                if (info.Exists) { info.Attributes = FileAttributes.Normal; info.Delete(); }
                            }
                            catch (Exception) { System.Windows.Forms.MessageBox.Show(Properties.Resources.DieDateiKonnteNichtGelöschtWerdenEventuellHatDasProgrammNichtDieErforderlichenBerechtigungenVersuchenSieDenPlayerAlsAdministratorZuStarten); }
                        }
                        this.listChanged = true;
                    }
                }
                else
                {
                    listBox2.Items.Remove(remove);
                    if (fromDisk)
                    {
                        try
                        {
                            FileInfo info = new FileInfo(path);
                            if (info.Exists) { info.Attributes = FileAttributes.Normal; info.Delete(); }
                        }
                        catch (Exception) { System.Windows.Forms.MessageBox.Show(Properties.Resources.DieDateiKonnteNichtGelöschtWerdenEventuellHatDasProgrammNichtDieErforderlichenBerechtigungenVersuchenSieDenPlayerAlsAdministratorZuStarten); }
                    }
                    this.listChanged = true;
                }
            }
            else
            {
                // Reached when six nextTrack calls still left the same file active, so it cannot
                // be removed while playing.
                System.Windows.Forms.MessageBox.Show(Properties.Resources.DasAktuellAbgespielteLiedKannNichtGelöschtWerden);
            }
        }

        private void clearList_Click(object sender, EventArgs e)
        {
            // Clears both lists and all playback state, then sets listChanged.
            clearAndReset();
            this.listChanged = true;
            focus = true;
            td4.Close();
        }

        private void deletePlaylist_Click(object sender, EventArgs e)
        {
            // Uses the combo text directly, without pathtosave, which matches how loadplaylists
            // builds the file names.
            System.IO.File.Delete(appData + "\\REAL Shuffle Player\\playlists\\" + comboBox1.SelectedItem.ToString() + "(played).rsp");
            System.IO.File.Delete(appData + "\\REAL Shuffle Player\\playlists\\" + comboBox1.SelectedItem.ToString() + "(playing).rsp");
            this.dontSave = true;
            this.refreshComboBox();
            this.dontSave = true;
            comboBox1.SelectedIndex = 0;
            focus = true;
            td4.Close();
        }

        private void foldersync_Click(object sender, EventArgs e)
        {
            // td7 is closed before QuelleHinzufügenOrdnerPlaylist runs.
            td7.Close();
            QuelleHinzufügenOrdnerPlaylist();
        }
        #endregion
        #region Raise-Methods | Private
        /// <summary>
        /// Turns a folder path into a single file name for the .rsp files. For example,
        /// "C:\Music\Rock" becomes "C=§Music§Rock" (and "/music/rock" "§music§rock"). loadDirectory and removeFolderPlaylistTD_Click
        /// must build names the same way.
        /// </summary>
        private string pathtosave(string path)
        {
            string returnString = path.Replace(":", "=");
            // Only DirectorySeparatorChar is replaced, so any AltDirectorySeparatorChar in the
            // path stays as it is.
            returnString = returnString.Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "§");
            return returnString;
        }
        private void ordnerPlaylistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            QuelleHinzufügenOrdnerPlaylist();
        }
        #endregion
    }
}
