/*
 * Builds the main window's layout and adds folder playlists. A folder picked in a dialog becomes a
 * new playlist, saved as two serialized files. The resize handlers choose between a narrow layout,
 * where both lists fill the panel, and a wide layout, where the lists take half the panel and the
 * cover fills the rest. Form1_Resize uses the flags lastactivewasmaximize and
 * lastactivewasminimize to handle maximize and restore at once, and puts every other resize in the
 * narrow layout. Form1_ResizeEnd then picks the layout by width and aspect ratio. The wide layout
 * is used only while an active item exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Microsoft.WindowsAPICodePack.Dialogs;

/// @file Form1.cs
/// @date 14.10.2012
/// @brief Diese Datei enthält die Methoden für Form1.

namespace REAL_Shuffle_Player
{
	/// @brief Zentrale Memberklasse für den Real Shuffle Player.

	public partial class Form1 : Form
    {
		/// @brief Fügt einen vom Benutzer gewählten Ordner als Ordnerplaylist hinzu.
        private void QuelleHinzufügenOrdnerPlaylist()
        {
            // The focus flag is true while the dialog is set up, false while it is open, and true
            // again once the method ends, whether or not a folder was chosen.
            focus = true;
            CommonOpenFileDialog folderDialog = new CommonOpenFileDialog();
            folderDialog.EnsureReadOnly = true;
            folderDialog.IsFolderPicker = true;
            folderDialog.Multiselect = false;
            folderDialog.Title = Properties.Resources.REAL_Shuffle_Player_Wählen_Sie;
            folderDialog.EnsurePathExists = true;
            folderDialog.EnsureValidNames = true;
            focus = false;

            // On cancel nothing is saved and the combo box is left as it was.
            if (folderDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                // One list object is saved twice. Only playingList and the file suffix change
                // between the two saves, so the order of the flag changes matters.
                REALShufflePlayerSongList slist = new REALShufflePlayerSongList(true, null, 0f);
                slist.folderPath = folderDialog.FileName;
                slist.isFolderPlaylist = true;
                slist.playingList = true;
                // Both file names come from pathtosave applied to the chosen folder path, so each
                // folder maps to a "(playing).rsp" and a "(played).rsp" file in the playlists
                // folder under appData.
                SerializeRSP(slist, appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(folderDialog.FileName) + "(playing).rsp");
                slist.playingList = false;
                SerializeRSP(slist, appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(folderDialog.FileName) + "(played).rsp");
                // The combo box is refilled before the folder path is selected, so the list it
                // selects from includes the files just written.
                refreshComboBox();
                comboBox1.SelectedItem = folderDialog.FileName;
            }
            focus = true;
        }
		
		/// @brief Passt die Breite der Listen an und zeigt im breiten Layout das Sondercover neben den Listen an.
        private void maximizeLayout(bool maximized)
        {
            // Nothing is laid out while the window is minimized.
            if (WindowState != FormWindowState.Minimized)
            {
                if (maximized)
                {
                    listBox1.Location = new Point(0, 0);
                    // With a panel 1200 wide, each list becomes 600 wide, and the cover starts at
                    // x = 610 with width 590 and the panel's full height.
                    int value = panel1.Width / 2;
                    // The work runs only when the width actually changes, so repeated calls at the
                    // same panel width do nothing.
                    if (value != listBox1.Size.Width)
                    {
                        listBox1.Size = new Size(value, listBox1.Size.Height);
                        listBox2.Size = new Size(listBox1.Size.Width, listBox2.Size.Height);
                        specialCover.Location = new Point(listBox1.Size.Width + 10, 0);
                        specialCover.Size = new Size(panel1.Width - specialCover.Location.X, panel1.Size.Height);
                        ResizeColumnHeaders();
                    }

                }
                else
                {
                    // The cover is hidden only when the lists are not already panel-wide.
                    if (panel1.Width != listBox1.Size.Width)
                    {
                        specialCover.Visible = false;
                        listBox1.Size = new Size(panel1.Width, listBox1.Size.Height);
                        listBox2.Size = new Size(panel1.Width, listBox2.Size.Height);
                    }
                }
            }
        }
		
		/// @brief Regelt die Skalierung der einzelnen Elemente beim Größenändern des Fensters in Bezug auf Fenstermodus oder Vollbildmodus.
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    // The ratio uses the outer window size, not the panel size.
                    ratio = (double)Size.Width / (double)Size.Height;
                    mediaSlider1.Size = new Size(Size.Width - 100, mediaSlider1.Size.Height);
                    // The slider is kept 100 narrower than the window and 121 above its bottom
                    // edge. For a 1000 x 700 window, that gives width 900 at (10, 579).
                    mediaSlider1.Location = new Point(10, Size.Height - 121);
                    // When maximized with an active item, the wide layout is used whatever the
                    // ratio. Without an item, cover mode is off and the lists fill the panel.
                    if (activeItem.Item != null)
                    {
                        maximizeLayout(true);
                        setCover(activeItem.Item.SubItems[5].Text);
                        coverMode(true);
                    }
                    else
                    {
                        coverMode(false);
                        maximizeLayout(false);
                    }
                    ResizeColumnHeaders();
                    // The flag marks the next non-maximized resize as a restore, so it takes the
                    // branch below instead of the narrow fallback.
                    lastactivewasmaximize = true;
                    setThumbnail();
                    return;
                }
                else if (lastactivewasmaximize)
                {
                    mediaSlider1.Size = new Size(Size.Width - 100, mediaSlider1.Size.Height);
                    mediaSlider1.Location = new Point(10, Size.Height - 121);
                    ratio = (double)Size.Width / (double)Size.Height;                   
                    if (activeItem.Item != null)
                    {
                        // For a 1000 x 640 window, the ratio is 1.5625, so the layout is wide. At
                        // 1000 x 720 the ratio is about 1.39, so it is narrow. At 900 wide it is
                        // narrow at any ratio.
                        if (Size.Width >= 940 && ratio >= 1.45)
                        {
                            maximizeLayout(true);
                        }
                        else
                        {
                            maximizeLayout(false);
                        }
                        setCover(activeItem.Item.SubItems[5].Text);
                        coverMode(true);
                    }
                    else
                    {
                        coverMode(false);
                        maximizeLayout(false);
                    }
                    ResizeColumnHeaders();
                    lastactivewasmaximize = false;
                    setThumbnail();
                    // A restore has no ResizeEnd, so the layout chosen here is kept.
                    return;
                }
                else if (lastactivewasminimize)
                {
                    mediaSlider1.Size = new Size(Size.Width - 100, mediaSlider1.Size.Height);
                    mediaSlider1.Location = new Point(10, Size.Height - 121);
                    ratio = (double)Size.Width / (double)Size.Height;
                    if (activeItem.Item != null)
                    {
                        if (Size.Width >= 940 && ratio >= 1.45)
                        {
                            maximizeLayout(true);
                        }
                        else
                        {
                            maximizeLayout(false);
                        }
                        setCover(activeItem.Item.SubItems[5].Text);
                        coverMode(true);
                    }
                    else
                    {
                        coverMode(false);
                        maximizeLayout(false);
                    }
                    ResizeColumnHeaders();
                    lastactivewasminimize = false;
                    setThumbnail();
                    // After a restore from minimized, the active item is scrolled back into view.
                    // Any exception from EnsureVisible is swallowed, so the restore still
                    // completes.
                    if (activeItem.Item != null)
                    {
                        try
                        {
                            activeItem.Item.EnsureVisible();
                        } catch (Exception)
                        {
                        }
                    }
                    return;
                }

                // Every other resize ends here in the narrow layout, with both flags cleared. The
                // wide layout is chosen again in Form1_ResizeEnd.
                panel1.BackgroundImage = null;
                listBox1.Visible = true;
                listBox2.Visible = true;
                label2.Visible = true;
                specialCover.Visible = false;
                listBox1.Size = new Size(panel1.Width, listBox1.Size.Height);
                listBox2.Size = new Size(panel1.Width, listBox2.Size.Height);
                mediaSlider1.Size = new Size(Size.Width - 100, mediaSlider1.Size.Height);
                mediaSlider1.Location = new Point(10, Size.Height - 121);
                lastactivewasmaximize = false;
                lastactivewasminimize = false;
            }
            else
            {
                // Setting this flag routes the next non-minimized resize through the
                // restore-from-minimized branch.
                lastactivewasminimize = true;
            }
        }
		
		/// @brief Wird aufgerufen, wenn Resize-Vorgang des Fensters beendet wird.
        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            // Applies the same thresholds as the restore branches: width at least 940 and ratio at
            // least 1.45 for the wide layout, and only while an item is active. This is what
            // brings back the wide layout after a drag, which Form1_Resize left in the narrow
            // layout.
            ratio = (double)Size.Width / (double)Size.Height;
            if (activeItem.Item != null)
            {
                if (Size.Width >= 940 && ratio >= 1.45)
                {
                    maximizeLayout(true);
                }
                else
                {
                    maximizeLayout(false);
                }
                // The cover is set again on every resize end, from the text of sub-item 5 of the
                // active item.
                setCover(activeItem.Item.SubItems[5].Text);
                coverMode(true);
            }
            else
            {
                coverMode(false);
                maximizeLayout(false);
            }
            ResizeColumnHeaders();
            setThumbnail();
        }

		/// @brief Wird aufgerufen, wenn sich die Breite der Spalten der playingList ändert, um diese Maßnahme auch auf die playedList und favoriteList zu übertragen.
        private void listBox1_ColumnWidthChanged(object sender, BetterListViewColumnWidthChangedEventArgs eventArgs)
        {
            // Copies the widths of columns 0 to 5 from listBox1 to listBox2 and listBox3. All
            // three lists must therefore have at least six columns.
            listBox2.Columns[0].Width = listBox1.Columns[0].Width;
            listBox2.Columns[1].Width = listBox1.Columns[1].Width;
            listBox2.Columns[2].Width = listBox1.Columns[2].Width;
            listBox2.Columns[3].Width = listBox1.Columns[3].Width;
            listBox2.Columns[4].Width = listBox1.Columns[4].Width;
            listBox2.Columns[5].Width = listBox1.Columns[5].Width;
            listBox3.Columns[0].Width = listBox1.Columns[0].Width;
            listBox3.Columns[1].Width = listBox1.Columns[1].Width;
            listBox3.Columns[2].Width = listBox1.Columns[2].Width;
            listBox3.Columns[3].Width = listBox1.Columns[3].Width;
            listBox3.Columns[4].Width = listBox1.Columns[4].Width;
            listBox3.Columns[5].Width = listBox1.Columns[5].Width;
        }
    }
}
