/*
 * Handles the main window's update notice, the About window, the right-click menus of the song
 * lists and drag-and-drop onto those lists. On a right-click, a hit test picks one of three menus
 * and stores the clicked list's name in listBoxIdentifier. menu_ItemClicked later turns that name
 * back into the list and acts on the clicked entry by comparing its text with resource strings.
 * The focus flag is cleared while the update dialog or the About window is open and set again
 * afterwards. Column visibility choices are saved to application settings and applied through
 * ResizeColumnHeaders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using MediaSlider;
using Microsoft.Win32;
using File = System.IO.File;
using ListBox = System.Windows.Forms.ListBox;
using System.Net.Sockets;
using System.Security.Cryptography;
using NetSerializer;
using System.Diagnostics.Eventing.Reader;
using Timer = System.Windows.Forms.Timer;
using System.Xml.Linq;
using System.Security.Policy;
using XDMessaging;
using TagLib;
using ComponentOwl.BetterListView;


namespace REAL_Shuffle_Player
{
    public partial class Form1 : Form
    {
        #region Updater

        private void updateClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Reading e.Result throws when the download failed or was cancelled, so the catch
            // below hides the entry in that case.
            try
            {
                if (e.Result != Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor)
                {
                    updateVerfügbarToolStripMenuItem.Visible = true;
                }
                else
                {
                    updateVerfügbarToolStripMenuItem.Visible = false;
                }
            }
            catch (Exception)
            {
                    updateVerfügbarToolStripMenuItem.Visible = false;
            }
        }

        private void updateVerfügbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The German texts are the defaults. The English branch below overwrites all four of
            // them.
            string captionText = "Update verfügbar";
            string instructionText = "Ein Update für den REAL Shuffle Player ist verfügbar";
            string text = "Changelog und Version nicht verfügbar";
            string footerText = "Mit klichen auf OK werden Sie auf die Webpräsenz der Fabrikam Software geleitet, wo Sie dann die aktuellste Version herunterladen können.";
            // The UI language is detected from the About item's caption. "Über" means German, and
            // anything else takes the English texts and links.
            if (überToolStripMenuItem.Text == "Über")
            {
                // The changelog is downloaded synchronously on the UI thread. If it fails, the
                // placeholder text stays in place.
                try
                {
                    text = new WebClient().DownloadString("http://fabrikam.example/REAL Shuffle Player/DE-changelog.info");
                }
                catch (Exception)
                {
                    
                }
            }
            else
            {
                captionText = "Update available";
                instructionText = "An update for REAL Shuffle Player is available";
                text = "Changelog and version not available";
                footerText = "With clicking OK you will be redirected to our website where you can download the most recent version of REAL Shuffle Player.";
                try
                {
                    text = new WebClient().DownloadString("http://fabrikam.example/REAL Shuffle Player/EN-changelog.info");
                }
                catch (Exception)
                {
                 
                }
            }



            // The dialog is cancelable, so closing it or pressing Escape returns a result other
            // than Ok, and the website is not opened.
            TaskDialog td = new TaskDialog();
            td.Cancelable = true;
            td.Caption = captionText;
            td.FooterText = footerText;
            td.InstructionText = instructionText;
            td.Text = text;
            // Clearing focus while the modal dialog is open stops the About click handler from
            // opening its window. Both branches below set it again.
            focus = false;

            TaskDialogResult result = td.Show();
            if (result == TaskDialogResult.Ok)
            {
                if (überToolStripMenuItem.Text == "Über")
                {
                    // Passing a web address to Process.Start opens the default browser. If no
                    // handler is registered, a Win32Exception is thrown, and the same address is
                    // then handed to Internet Explorer directly.
                    try { Process.Start("http://fabrikam.example/"); }
                    catch (System.ComponentModel.Win32Exception) { Process.Start("iexplore", "http://fabrikam.example/"); }
                }
                else
                {
                    try { Process.Start("http://fabrikam.example/en"); }
                    catch (System.ComponentModel.Win32Exception) { Process.Start("iexplore", "http://fabrikam.example/en"); }
                }
                focus = true;
            }
            else
            {
                focus = true;
            }
        }

        #endregion

        #region ÜBER

        /// <summary>
        /// Lets the About entry open a new window again once the current one closes.
        /// </summary>
        void about_FormClosing(object sender, FormClosingEventArgs e)
        {
            focus = true;
        }

        /// <summary>
        /// The focus check allows one About window at a time, and none while the update dialog is
        /// open. The window is shown non-modally, so focus stays false until its FormClosing
        /// handler runs.
        /// </summary>
        private void überToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (focus)
            {
                About about = new About();
                focus = false;
                about.Show();
                about.FormClosing += about_FormClosing;
            }
        }

        #endregion

        #region Rechtsklick-Menüs

        //listBox-Menü

        void listBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Every song list shares this handler, and bl is the list that was clicked.
            // Right-clicks on a column header, on an item and on empty space each build a
            // different menu.
            BetterListView bl = (BetterListView)sender;
            if (e.Button == MouseButtons.Right)
            {
                // A fresh menu is built on every right-click, so its items always reflect the
                // current selection count and settings. The one before it is released.
                if (menu != null)
                    menu.Dispose();
                menu = new ContextMenuStrip();
                menu.AutoClose = true;
                var info = bl.HitTest(e.Location);
                // The header menu holds three checkable column toggles, which are not offered on
                // listBox3. It has no ItemClicked handler, because each toggle acts through
                // ColumnToolItem_CheckedChanged.
                if (info.ColumnHeader != null)
                {
                    if (bl.Name != "listBox3")
                    {
                        ToolStripMenuItem columnItem = new ToolStripMenuItem(Properties.Resources.Verstecke_Album);
                        columnItem.CheckOnClick = true;
                        columnItem.CheckedChanged += ColumnToolItem_CheckedChanged;
                        // Checked is set from the saved setting so the tick mark matches the
                        // current visibility of the column.
                        columnItem.Checked = Properties.Settings.Default.hideAlbum;
                        menu.Items.Add(columnItem);

                        columnItem = new ToolStripMenuItem(Properties.Resources.Verstecke_Bitrate);
                        columnItem.CheckOnClick = true;
                        columnItem.CheckedChanged += ColumnToolItem_CheckedChanged;
                        columnItem.Checked = Properties.Settings.Default.hideBitrate;
                        menu.Items.Add(columnItem);

                        columnItem = new ToolStripMenuItem(Properties.Resources.Verstecke_Pfad);
                        columnItem.CheckOnClick = true;
                        columnItem.CheckedChanged += ColumnToolItem_CheckedChanged;
                        columnItem.Checked = Properties.Settings.Default.hidePath;
                        menu.Items.Add(columnItem);

                        listBoxIdentifier = bl.Name;
                        menu.Show(Cursor.Position);
                    }
                }
                else if (info.ItemDisplay != null)
                {
                    // With more than one song selected, each label ends with the selection count
                    // and a closing parenthesis. For example, three selected songs append "3)".
                    // menu_ItemClicked therefore matches these entries with Contains and not with
                    // equality.
                    if (bl.SelectedItems.Count > 1)
                    {
                        // listBox3 only gets the favorites and queue entries. The other lists also
                        // get remove, delete from disk and, outside listBox2, move to start or
                        // end.
                        if (bl.Name != "listBox3")
                        {
                            ToolStripMenuItem menuItem = new ToolStripMenuItem(Properties.Resources.MarkierteLiederZuFavoritenHinzufügen + bl.SelectedItems.Count + ")");
                            menu.Items.Add(menuItem);
                            menu.Items.Add(new ToolStripSeparator());
                            menuItem = new ToolStripMenuItem(Properties.Resources.MarkierteLiederAusPlaylistEntfernen + bl.SelectedItems.Count + ")");
                            menuItem.Image = Properties.Resources.remove2;
                            menu.Items.Add(menuItem);
                            menuItem = new ToolStripMenuItem(Properties.Resources.MarkierteLiederVonDerFestplatteLöschen + bl.SelectedItems.Count + ")");
                            menuItem.Image = Properties.Resources.delete;
                            menu.Items.Add(menuItem);
                            menu.Items.Add(new ToolStripSeparator());
                            menu.Items.Add(Properties.Resources.MarkierteLiederAnAktuelleWiedergabeEinreihen + bl.SelectedItems.Count + ")");
                            menu.Items.Add(new ToolStripSeparator());
                            if (bl.Name != listBox2.Name)
                            {
                                menuItem = new ToolStripMenuItem(Properties.Resources.MarkierteLiederZumAnfangVerschieben + bl.SelectedItems.Count + ")");
                                menuItem.Image = Properties.Resources.up_arrow;
                                menu.Items.Add(menuItem);

                                menuItem = new ToolStripMenuItem(Properties.Resources.MarkierteLiederZumEndeVerschieben + bl.SelectedItems.Count + ")");
                                menuItem.Image = Properties.Resources.down_arrow;
                                menu.Items.Add(menuItem);
                                menu.Items.Add(new ToolStripSeparator());
                            }
                            // The played and unplayed entries appear only when both the shuffle
                            // and the ishuffle settings are on. On listBox1 they move songs to
                            // listBox2, and on listBox2 they move them back.
                            if (Properties.Settings.Default.shuffle && Properties.Settings.Default.ishuffle)
                            {
                                if (bl.Name == listBox1.Name)
                                {
                                    menu.Items.Add(Properties.Resources.MarkierteLiederAlsAbgespieltMarkieren + listBox1.SelectedItems.Count + ")");
                                }
                                else if (bl.Name == listBox2.Name)
                                {
                                    menu.Items.Add(Properties.Resources.MarkierteLiederAlsUnabgespieltMarkieren + listBox2.SelectedItems.Count + ")");
                                }
                            }
                        }
                        else
                        {
                            ToolStripMenuItem addSelectedFavItem = new ToolStripMenuItem(Properties.Resources.MarkierteLiederZuFavoritenHinzufügen + bl.SelectedItems.Count + ")");
                            menu.Items.Add(addSelectedFavItem);
                            menu.Items.Add(Properties.Resources.MarkierteLiederAnAktuelleWiedergabeEinreihen + bl.SelectedItems.Count + ")");
                        }
                    }
                    else
                    {
                        // With a single selection the labels carry no count and are matched by
                        // exact text. Here every list other than listBox1 gets the unplayed entry,
                        // not just listBox2.
                        if (bl.Name != "listBox3")
                        {

                            ToolStripMenuItem menuItem = new ToolStripMenuItem(Properties.Resources.ZuFavoritenHinzufügen);
                            menu.Items.Add(menuItem);
                            menu.Items.Add(new ToolStripSeparator());
                            menuItem = new ToolStripMenuItem(Properties.Resources.EntferneAusPlaylist);
                            menuItem.Image = Properties.Resources.remove2;
                            menu.Items.Add(menuItem);
                            menuItem = new ToolStripMenuItem(Properties.Resources.VonDerFestplatteLöschen);
                            menuItem.Image = Properties.Resources.delete;
                            menu.Items.Add(menuItem);
                            menu.Items.Add(new ToolStripSeparator());
                            menu.Items.Add(Properties.Resources.AnAktuelleWiedergabeEinreihen);
                            menu.Items.Add(new ToolStripSeparator());
                            if (bl.Name != listBox2.Name)
                            {
                                menuItem = new ToolStripMenuItem(Properties.Resources.ZumAnfangVerschieben);
                                menuItem.Image = Properties.Resources.up_arrow;
                                menu.Items.Add(menuItem);

                                menuItem = new ToolStripMenuItem(Properties.Resources.ZumEndeVerschieben);
                                menuItem.Image = Properties.Resources.down_arrow;
                                menu.Items.Add(menuItem);
                                menu.Items.Add(new ToolStripSeparator());
                            }
                            if (Properties.Settings.Default.shuffle && Properties.Settings.Default.ishuffle)
                            {
                                if (bl.Name == listBox1.Name)
                                {
                                    menu.Items.Add(Properties.Resources.AlsAbgespieltMarkieren); 
                                }
                                else
                                {
                                    menu.Items.Add(Properties.Resources.AlsUnabgespieltMarkieren);
                                }
                            }
                        }
                        else
                        {
                            ToolStripMenuItem favItem = new ToolStripMenuItem(Properties.Resources.ZuFavoritenHinzufügen);
                            menu.Items.Add(favItem);
                            menu.Items.Add(Properties.Resources.AnAktuelleWiedergabeEinreihen);
                        }
                    }

                    // The list's name is stored because menu_ItemClicked gets the menu, not the
                    // list, as its sender.
                    listBoxIdentifier = bl.Name;
                    menu.ItemClicked += menu_ItemClicked;
                    menu.Show(Cursor.Position);
                }
                else if (info.ItemDisplay == null && info.ColumnHeader == null)
                {
                    // Right-clicking empty space offers adding files, adding a folder or creating
                    // a folder playlist, on every list including listBox3.
                    menu.Items.Add(Properties.Resources.FügeDateienHinzu);
                    menu.Items.Add(Properties.Resources.FügeOrdnerHinzu);
                    menu.Items.Add(Properties.Resources.NeueOrdnerPlaylist);
                    menu.ItemClicked += menu_ItemClicked;
                    listBoxIdentifier = bl.Name;
                    menu.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Empties reihe, the same collection that the queue menu entries append to.
        /// </summary>
        private void setzeEingereiheteLiederZurückToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reihe.Clear();
        }
        /// <summary>
        /// Acts on the entry picked from the item or empty-space menu. The source list is resolved
        /// from listBoxIdentifier. Single-item entries are matched by exact text, and multi-item
        /// entries by Contains, because of their appended count.
        /// </summary>
        void menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            ToolStripItem ti = e.ClickedItem;
            // Without a selection, for example after a right-click on empty space, selItem stays a
            // new empty item and selItemColl an empty collection.
            BetterListViewItem selItem = new BetterListViewItem();
            BetterListViewItemCollection selItemColl = new BetterListViewItemCollection();
            var lbRef = GetSourceListView(listBoxIdentifier);
            if (lbRef.SelectedItems.Count != 0)
            {
                selItem = lbRef.SelectedItems[0];
                // The selection is copied into its own collection, so later removals from the list
                // do not change the set of items being moved.
                selItemColl = new BetterListViewItemCollection(lbRef.SelectedItems);
            }

            if (ti.Text == Properties.Resources.ZuFavoritenHinzufügen)
            {
                AddToFavorites(selItem);
            }
            else if (ti.Text == Properties.Resources.EntferneAusPlaylist)
            {
                if (lbRef.Name == listBox1.Name)
                {
                    deleteSelected(true, false, false);
                }
                else if (lbRef.Name == listBox2.Name)
                {
                    deleteSelected(false, true, false);
                }
                listChanged = true;
            }
            else if (ti.Text == Properties.Resources.VonDerFestplatteLöschen || ti.Text.Contains(Properties.Resources.MarkierteLiederVonDerFestplatteLöschen))
            {
                if (lbRef.Name == listBox1.Name)
                {
                    deleteSelected(true, false, true);
                }
                else if (lbRef.Name == listBox2.Name)
                {
                    deleteSelected(false, true, true);
                }
                listChanged = true;
            }
            else if (ti.Text == Properties.Resources.AnAktuelleWiedergabeEinreihen)
            {
                // Queues the song by the text of its sixth sub-item, with 0f and true as the other
                // constructor arguments.
                reihe.Add(new restore(selItem.SubItems[5].Text, 0f, true));
            }
            else if (ti.Text == Properties.Resources.ZumAnfangVerschieben)
            {
                lbRef.Items.Remove(selItem);
                lbRef.Items.Insert(0, selItem);
            }
            else if (ti.Text == Properties.Resources.ZumEndeVerschieben)
            {
                // After the removal, Count is one lower, so inserting at Count appends. For
                // example, with 5 items the count drops to 4 and the song is inserted at index 4,
                // the last place.
                lbRef.Items.Remove(selItem);
                lbRef.Items.Insert(lbRef.Items.Count, selItem);

            }
            else if (ti.Text == Properties.Resources.AlsAbgespieltMarkieren)
            {
                // The song moves to the top of listBox2. If the active item now lies in listBox2,
                // its isListBox1 flag is cleared so the flag matches the list that holds it.
                listBox1.Items.Remove(selItem);
                listBox2.Items.Insert(0, selItem);
                if (activeItem != null)
                {
                    if (activeItem.Item.ListView.Name == listBox2.Name)
                    {
                        activeItem.isListBox1 = false;
                    }
                }



            }

            else if (ti.Text == Properties.Resources.AlsUnabgespieltMarkieren)
            {
                listBox2.Items.Remove(selItem);
                listBox1.Items.Insert(0, selItem);
                if (activeItem != null)
                {
                    if (activeItem.Item.ListView.Name == listBox1.Name)
                    {
                        activeItem.isListBox1 = true;
                    }
                }
            }

            else if (ti.Text == Properties.Resources.FügeDateienHinzu)
            {
                // The menu is closed first so it does not stay open over the file or folder dialog
                // that follows.
                this.menu.Close();
                QuelleHinzufügenDateien();
            }
            else if (ti.Text == Properties.Resources.FügeOrdnerHinzu)
            {
                this.menu.Close();
                QuelleHinzufügenOrdner();
            }
            else if (ti.Text == Properties.Resources.NeueOrdnerPlaylist)
            {
                this.menu.Close();
                QuelleHinzufügenOrdnerPlaylist();
            }

            else if (ti.Text.Contains(Properties.Resources.MarkierteLiederZuFavoritenHinzufügen))
            {
                // The favorites playlist file is read, each selected song is built from its six
                // sub-item texts, added, and the whole list is written back to the same path.
                showResponse();
                string favoritenPfad = appData + "\\REAL Shuffle Player\\playlists\\" + Properties.Resources.Favoriten + "(playing).rsp";
                REALShufflePlayerSongList favorites = DeserializeRSP(favoritenPfad);
                foreach (BetterListViewItem item in lbRef.SelectedItems)
                {
                    REALShufflePlayerSong song = new REALShufflePlayerSong(item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text, item.SubItems[4].Text, item.SubItems[5].Text);
                    favorites.Add(song, true);
                }
                SerializeRSP(favorites, favoritenPfad);

            }
            else if (ti.Text.Contains(Properties.Resources.MarkierteLiederAusPlaylistEntfernen))
            {
                if (lbRef.Name == listBox1.Name)
                {
                    deleteSelected(true, false, false);
                }
                else if (lbRef.Name == listBox2.Name)
                {
                    deleteSelected(false, true, false);
                }
                listChanged = true;
            }

            else if (ti.Text.Contains(Properties.Resources.MarkierteLiederAnAktuelleWiedergabeEinreihen))
            {
                foreach (BetterListViewItem item in selItemColl)
                {
                    reihe.Add(new restore(item.SubItems[5].Text, 0f, true));
                }
            }
            else if (ti.Text.Contains(Properties.Resources.MarkierteLiederZumAnfangVerschieben))
            {
                // The selection is removed and then reinserted at index 0 as a block, in the order
                // of the copied collection.
                lbRef.Items.RemoveRange(selItemColl);
                lbRef.Items.InsertRange(0, selItemColl);
            }
            else if (ti.Text.Contains(Properties.Resources.MarkierteLiederZumEndeVerschieben))
            {
                lbRef.Items.RemoveRange(selItemColl);
                lbRef.Items.InsertRange(lbRef.Items.Count, selItemColl);
            }
            else if (ti.Text.Contains(Properties.Resources.MarkierteLiederAlsAbgespieltMarkieren))
            {
                // Selected songs move from listBox1 to the top of listBox2, and the active item's
                // isListBox1 flag is then updated the same way as for a single song.
                listBox1.Items.RemoveRange(selItemColl);
                listBox2.Items.InsertRange(0, selItemColl);
                if (activeItem != null)
                {
                    if (activeItem.Item.ListView.Name == listBox2.Name)
                    {
                        activeItem.isListBox1 = false;
                    }
                }
            }
            else if (ti.Text.Contains(Properties.Resources.MarkierteLiederAlsUnabgespieltMarkieren))
            {
                listBox2.Items.RemoveRange(selItemColl);
                listBox1.Items.InsertRange(0, selItemColl);
                if (activeItem != null)
                {
                    if (activeItem.Item.ListView.Name == listBox1.Name)
                    {
                        activeItem.isListBox1 = true;
                    }
                }
            }

        }

        ///<summary>
        ///Versteckt / zeigt Spalten
        ///</summary>
        private void ColumnToolItem_CheckedChanged(object sender, EventArgs e)
        {

            // The toggle is identified by its text, so each branch relies on the label matching
            // the resource string used when the header menu was built. The new Checked state is
            // saved as the hide setting, and the columns are then re-laid out.
            ToolStripMenuItem current = (ToolStripMenuItem)sender;

            if (!current.Checked)
            {
                if (current.Text == Properties.Resources.Verstecke_Bitrate)
                {
                    Properties.Settings.Default.hideBitrate = false;
                    Properties.Settings.Default.Save();

                    ResizeColumnHeaders();
                }
                else if (current.Text == Properties.Resources.Verstecke_Album)
                {
                    Properties.Settings.Default.hideAlbum = false;
                    Properties.Settings.Default.Save();
                    ResizeColumnHeaders();
                }
                else if (current.Text == Properties.Resources.Verstecke_Pfad)
                {
                    Properties.Settings.Default.hidePath = false;
                    Properties.Settings.Default.Save();
                    ResizeColumnHeaders();
                }
            }
            else
            {
                if (current.Text == Properties.Resources.Verstecke_Bitrate)
                {
                    Properties.Settings.Default.hideBitrate = true;
                    Properties.Settings.Default.Save();
                    ResizeColumnHeaders();
                }
                else if (current.Text == Properties.Resources.Verstecke_Album)
                {
                    Properties.Settings.Default.hideAlbum = true;
                    Properties.Settings.Default.Save();
                    ResizeColumnHeaders();
                }
                else if (current.Text == Properties.Resources.Verstecke_Pfad)
                {
                    Properties.Settings.Default.hidePath = true;
                    Properties.Settings.Default.Save();
                    ResizeColumnHeaders();
                }
            }
        }

        #endregion

        #region Drag&Drop
        /// <summary>
        /// Reordering inside a list keeps the control's own effect. Every other drag over the list
        /// is shown as a move.
        /// </summary>
        void listBox_DragDropEffectSetting(object sender, BetterListViewDragDropEffectSettingEventArgs eventArgs)
        {
            if (eventArgs.IsItemReorder)
            {
                // Don't change the behavior when reordering items
                return;
            }
            eventArgs.Effect = DragDropEffects.Move;
        }

        #region DropItem
        void listBox_ItemDrop(object sender, BetterListViewItemDropEventArgs eventArgs)
        {
            DropItem((BetterListView)sender, eventArgs);
        }

        /// <summary>
        /// Files dropped from outside are accepted only on listBox1. Any other drop is passed to
        /// DropItem, but only when the pointer is over an item.
        /// </summary>
        void listBox_DragDrop(object sender, DragEventArgs e)
        {

            var lbRef = (BetterListView)sender;

            //Files
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && lbRef.Name == listBox1.Name)
            {
                // ProcessFile is called for each dropped path, and the items gathered in adder are
                // then added in one batch between BeginUpdate and EndUpdate. adder is cleared
                // afterwards so the next drop starts empty.
                string[] droppedPaths = (string[])e.Data.GetData(DataFormats.FileDrop);
                bool empty = false;

                if (lbRef.Items.Count == 0)
                {
                    empty = true;
                }
                foreach (string path in droppedPaths)
                {
                    FileInfo fi = new FileInfo(path);
                    listChanged = true;
                    ProcessFile(fi);
                }
                lbRef.BeginUpdate();
                lbRef.Items.AddRange(adder);
                lbRef.EndUpdate();

                adder.Clear();

                // When the list was empty before the drop and now holds exactly one song, that
                // song is activated. Dropping two or more files into an empty list activates
                // nothing here.
                if (empty)
                {
                    if (lbRef.Items.Count == 1)
                    {
                        Activate(lbRef.Items[0], listBox1, true, false);
                    }
                }
                // play and createFullCollection run after every file drop, whether or not a song
                // was activated.
                play(true);
                createFullCollection(true);
                return;
            }

            // Ein Element wird abgelegt das nicht von außerhalt kommt                               
            if (lbRef.Items.Count == 0 || lbRef.ItemDropDisplayExternal != BetterListViewDragDropDisplay.Inside)
            {                
                if (lbRef.HitTest().Locations == BetterListViewHitTestLocations.ItemDisplay)
                {
                    DropItem(lbRef, e);
                }
            }
        }

        private void Form1_DragOver(object sender, DragEventArgs e)
        {
            // A drag entering the window calls coverMode(false) and moves focus to listBox1, the
            // only list that accepts dropped files.
            coverMode(false);
            setFocus(listBox1);
        }

        private void listBox_DragOver(object sender, DragEventArgs e)
        {
            coverMode(false);
            
            // Only file drags get the move effect here, so other data dragged over the list keeps
            // the effect it already had.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Move;
            };
        }
        #endregion
        #endregion
    }
}
