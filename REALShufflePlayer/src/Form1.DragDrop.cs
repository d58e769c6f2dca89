/*
 * Handles drag-and-drop between the form's three track lists, and the menu, timer, combo box,
 * column-click and dispose handlers of the player window. DropItem reads the dragged data, uses
 * GetSourceListView to find the source list by name, then reorders, moves or inserts items and
 * sets activeItem.isListBox1 from whether the playing track now sits in listBox2. The restore menu
 * handler captures the current track, position and play state, calls normalizeListBoxes, and
 * passes the capture to restoreState to select that track again. timer1_Tick keeps the slider,
 * time label and taskbar progress in step with playerOne and starts the next track near the end.
 * Toggle handlers write their choices to Settings.Default and save at once.
 */
using ComponentOwl.BetterListView;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Taskbar;
using REAL_Shuffle_Player.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace REAL_Shuffle_Player
{

    public partial class Form1 : Form
    {
        /// <summary>
        /// IDropTarget.Drop-Methode implementieren...
        /// </summary>
        private void DropItem(BetterListView listViewTarget, DragEventArgs eventArgs)
        {
            // Every return path calls EndUpdate, so the list repaints only once after all removals
            // and insertions.
            listViewTarget.BeginUpdate();

            if (eventArgs.Data.GetDataPresent(typeof(BetterListViewItemDragData)))
            {
                BetterListViewItemDragData data = (BetterListViewItemDragData)eventArgs.Data.GetData(typeof(BetterListViewItemDragData));

                // Throws ApplicationException when the drag came from a control other than
                // listBox1, listBox2 or listBox3.
                BetterListView listViewSource = GetSourceListView(data.DragSourceName);

                // Same list on both ends means a reorder: the items are taken out and put back at
                // the insertion mark, with no cloning.
                if (listViewSource.Name.Equals(listViewTarget.Name, StringComparison.Ordinal) == true)	// source and target are the same (same drag and drop source name)...
                {
                    // Read before RemoveRange, since removing items can change the list the mark
                    // refers to.
                    int oldIndex = listViewSource.InsertionMark.Index;			// index at (orginal position before dragging!)

                    listViewSource.Items.RemoveRange(data.Items);				// remove dragged items from source

                    // re-insert dragged items at insertion mark position...
                    if (listViewTarget.Items.Count == 0)
                    {
                        listViewTarget.Items.AddRange(data.Items);
                    }
                    else
                    {
                        // Clamp an index past the end so the insert appends; e.g. 5 items left
                        // after removal and a mark at 7 gives index 5, which is the end of the
                        // list.
                        if (oldIndex > listViewTarget.Items.Count - 1)
                        {
                            oldIndex = listViewTarget.Items.Count;
                        }

                        listViewTarget.Items.InsertRange(oldIndex, data.Items);	// insert at insertion mark
                    }

                    listViewTarget.EndUpdate();

                    return;
                }

                // Stays empty unless the effect is Move, and then holds clones of the dragged
                // items.
                List<BetterListViewItem> draggedItems = new List<BetterListViewItem>();

                if (eventArgs.Effect == DragDropEffects.Move)
                {
                    // A differing DragSourceID means the data came from another form; the drop is
                    // refused and nothing is removed.
                    if (data.DragSourceID.Equals(listViewSource.DragSourceID, StringComparison.Ordinal) == false)
                    {
                        MessageBox.Show(
                            "Cannot move items from control on another form.", "Move Items", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        listViewTarget.EndUpdate();

                        return;
                    }

                    listViewSource.Items.RemoveRange(data.Items);							// remove dragged items from source

                    // Clones are inserted because the originals were just removed from the source
                    // list.
                    draggedItems.AddRange(data.Items.CloneToArray());						// get CLONES of dragged items, original items removed!
                }

                BetterListViewItemDropEventArgs eventItemDropArgs = eventArgs as BetterListViewItemDropEventArgs;
                if (eventItemDropArgs != null
                    && eventItemDropArgs.Item != null)																// drop at item...
                {
                    // Dropping on the upper half of an item inserts before it, otherwise after it;
                    // e.g. a drop on the lower half of the item at index 3 inserts at 4.
                    int dropIndex = eventItemDropArgs.ItemDropPart == BetterListViewDropPart.HalfTop ? eventItemDropArgs.Item.Index : eventItemDropArgs.Item.Index + 1;

                    listViewTarget.Items.InsertRange(dropIndex, draggedItems);

                    // Column 5 text is the value restoreState matches as the track's path; finding
                    // the active track's value in listBox2 decides which list it now belongs to.
                    bool found = false;

                    foreach (BetterListViewItem item in listBox2.Items)
                    {
                        if (activeItem.Item != null && item.SubItems[5].Text == activeItem.Item.SubItems[5].Text)
                        {
                            found = true;
                        }
                    }

                    // isListBox1 is true whenever the active track is not in listBox2, which
                    // includes the case where no track is active.
                    if (found)
                    {
                        activeItem.isListBox1 = false;
                    }
                    else
                    {
                        activeItem.isListBox1 = true;
                    }
                }
                else																	// drop in empty area of control...
                {
                    // With no item under the cursor the items go to the end of the target list.
                    listViewTarget.Items.AddRange(draggedItems);

                    // Same membership check as the drop-at-item branch, so isListBox1 follows the
                    // track whichever way it was dropped.
                    bool found = false;

                    foreach (BetterListViewItem item in listBox2.Items)
                    {
                        if (activeItem.Item != null && item.SubItems[5].Text == activeItem.Item.SubItems[5].Text)
                        {
                            found = true;
                        }
                    }

                    if (found)
                    {
                        activeItem.isListBox1 = false;
                    }
                    else
                    {
                        activeItem.isListBox1 = true;
                    }
                }
            }
            else if (eventArgs.Data.GetDataPresent(typeof(BetterListViewItem)))		// clone only BetterListViewItem...
            {
                // A single BetterListViewItem is inserted as delivered, without removing anything
                // from a source list.
                BetterListViewItem clonedItem = (BetterListViewItem)eventArgs.Data.GetData(typeof(BetterListViewItem));

                BetterListViewItemDropEventArgs eventItemDropArgs = eventArgs as BetterListViewItemDropEventArgs;
                if (eventItemDropArgs != null
                    && eventItemDropArgs.Item != null)																// drop at item...
                {
                    // Same half-top rule as above: before the hovered item or directly after it.
                    int dropIndex = eventItemDropArgs.ItemDropPart == BetterListViewDropPart.HalfTop ? eventItemDropArgs.Item.Index : eventItemDropArgs.Item.Index + 1;

                    listViewTarget.Items.Insert(dropIndex, clonedItem);
                }
                else																	// drop in empty area of control...
                {
                    listViewTarget.Items.Add(clonedItem);
                }
            }

            listViewTarget.EndUpdate();
        }

        /// <summary>
        /// Maps a drag source name to one of the three lists by ordinal comparison; any other name
        /// throws, which aborts the drop.
        /// </summary>
        BetterListView GetSourceListView(string name)
        {
            BetterListView listViewSource = null;

            if (name.Equals(listBox1.Name, StringComparison.Ordinal))
            {
                listViewSource = listBox1;
            }
            else if (name.Equals(listBox2.Name, StringComparison.Ordinal))
            {
                listViewSource = listBox2;
            }
            else if (name.Equals(listBox3.Name, StringComparison.Ordinal))
            {
                listViewSource = listBox3;
            }
            else
            {
                throw new ApplicationException(string.Format("Unknown drag data source: '{0}'.", name));
            }

            return listViewSource;
        }
 
        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void setzeAbgespielteLiederZurückToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Capture column 5, position and play state before normalizeListBoxes rearranges the
            // lists, so the same track can be found again afterwards.
            restore r = new restore(activeItem.Item?.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);

            normalizeListBoxes();

            // false/false: no queue head is removed, no skip on failure, and no smooth transition.
            restoreState(r, false, false);
        }

        private void bugsMeldenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // focus is cleared while the modal dialog is open and set again after the browser is
            // launched.
            focus = false;
            // A task dialog message box with command links and a 'Cancel' button...
            TaskDialog bugDialog = new TaskDialog();
            bugDialog.Cancelable = false;
            bugDialog.Caption = Resources.Bug_melden;
            bugDialog.FooterText = Resources.Sie_können_auch_über_die_Faceb;
            bugDialog.InstructionText = Resources.Sie_werden_nun_auf_die_Firmenp;
            bugDialog.Text = Resources.Dort_können_Sie_ihren_Bug_in_d;
            // Show blocks until the dialog closes; the feedback page opens only after that.
            bugDialog.Show();
            try { Process.Start("http://feedback.example/"); }
            catch (System.ComponentModel.Win32Exception) { Process.Start("iexplore", "http://feedback.example/"); }
            focus = true;
        }

        private void albumbildDeaktivierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the check mark and hideCover together and saves at once, so the choice
            // survives a restart.
            if (albumbildDeaktivierenToolStripMenuItem.Checked == true)
            {
                albumbildDeaktivierenToolStripMenuItem.Checked = false;
                Settings.Default.hideCover = false;
                Settings.Default.Save();
            }
            else
            {
                albumbildDeaktivierenToolStripMenuItem.Checked = true;
                Settings.Default.hideCover = true;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Selects the track whose column 5 equals r.Path, looking in listBox1 first and then
        /// listBox2, and applies the saved position and play state when it is not already the
        /// active track.
        /// </summary>
        private void restoreState(restore r, bool nextTrackbyException, bool smooth)
        {
            // Null or empty path means there is nothing to restore, and the queue is left as it
            // is.
            if (r.Path != null && r.Path != string.Empty)
            {
                if (nextTrackbyException)
                {
                    // On a skip caused by an error the head of reihe is dropped first, so the
                    // failed entry is not picked again.
                    reihe.RemoveAt(0);
                }

                if (path != null)
                {
                    normalansicht();

                    try
                    {
                        // The third Activate argument is true only when the track changes; the
                        // saved position and play state are applied only then.
                        if (activeItem.Item == null || r.Path != activeItem.Item.SubItems[5].Text)
                        {
                            Activate(listBox1.FindItemWithText(r.Path, findSettings), listBox1, true, smooth);

                            // Set after Activate loads the track so the position applies to the
                            // new one.
                            playerOne.Position = r.Position;

                            if (r.isPlaying)
                            {
                                if (playerOne.IsPlaying == false)
                                {
                                    play(true);
                                }
                            }
                            else
                            {
                                if (playerOne.IsPlaying == true)
                                {
                                    play(false);
                                }
                            }
                        }
                        else
                        {
                            Activate(listBox1.FindItemWithText(r.Path, findSettings), listBox1, false, smooth);
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the listBox1 search, such as a track not found there,
                        // falls through to the same attempt on listBox2.
                        try
                        {
                            if (activeItem.Item == null || r.Path != activeItem.Item.SubItems[5].Text)
                            {
                                Activate(listBox2.FindItemWithText(r.Path, findSettings), listBox2, true, smooth);

                                playerOne.Position = r.Position;

                                if (r.isPlaying)
                                {
                                    if (playerOne.IsPlaying == false)
                                    {
                                        // Here the player is driven directly instead of through
                                        // play(bool) as in the listBox1 branch.
                                        playerOne.Play();
                                    }
                                }
                                else
                                {
                                    if (playerOne.IsPlaying == true)
                                    {
                                        playerOne.Pause();
                                    }
                                }
                            }
                            else
                            {
                                Activate(listBox2.FindItemWithText(r.Path, findSettings), listBox2, false, smooth);
                            }
                        }
                        catch (Exception)
                        {
                            // Found in neither list: when called for an error skip, clear the
                            // active item and go to the next track without a fade.
                            if (nextTrackbyException)
                            {
                                activeItem.Item = null;
                                nextTrack(false);
                            }
                        }
                    }
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (activeItem.Item != null)
            {
                // A length of -1 skips the whole update.
                int length = Convert.ToInt32(playerOne.Length);
                if (length != -1)
                {
                    mediaSlider1.Maximum = length;
                    // Position is a fraction of the track; e.g. Length 200000 and Position 0.5
                    // give 100000.
                    double pos = playerOne.Position * playerOne.Length;
                    int position = Convert.ToInt32(pos);

                    // Marks the slider change as coming from the timer and not from the user.
                    userChangeIdentifier = "timer";
                    mediaSlider1.Value = position;

                    // listBox1 is checked first; listBox2 counts only when listBox1 is empty, and
                    // a maximum of 1 never triggers a skip.
                    if (listBox1.Items.Count != 0)
                    {
                        if (mediaSlider1.Maximum != 1)
                        {
                            if (!Settings.Default.smoothTransition)
                            {
                                // Without smooth transition the next track starts when under 1000
                                // remains; e.g. maximum 200000 and value 199500 give 200000 <
                                // 200500, so it skips.
                                if (mediaSlider1.Maximum < mediaSlider1.Value + 1000)
                                {
                                    nextTrack(false);
                                }
                            }
                            else
                            {
                                // With smooth transition the lead time is smoothDuration, so the
                                // crossfade can start that many units before the end.
                                if (mediaSlider1.Maximum < mediaSlider1.Value + Settings.Default.smoothDuration)
                                {
                                    nextTrack(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (listBox2.Items.Count != 0)
                        {
                            if (mediaSlider1.Maximum != 1)
                            {
                                if (!Settings.Default.smoothTransition)
                                {
                                    if (mediaSlider1.Maximum < mediaSlider1.Value + 1000)
                                    {
                                        nextTrack(false);
                                    }
                                }
                                else
                                {
                                    if (mediaSlider1.Maximum < mediaSlider1.Value + Settings.Default.smoothDuration)
                                    {
                                        nextTrack(true);
                                    }
                                }
                            }
                        }
                    }

                    // Slider values are used as milliseconds here; 125000 becomes 2 minutes 5
                    // seconds.
                    aktuelleZeit = new TimeSpan(0, 0, 0, 0, mediaSlider1.Value);
                    endZeit = new TimeSpan(0, 0, 0, 0, mediaSlider1.Maximum);
                    string aktuelleMinuten;
                    string aktuelleSekunden;
                    string endMinuten;
                    string endSekunden;

                    // Each part is padded to two digits, so 125000 of 200000 shows "02:05/03:20".
                    if (aktuelleZeit.Seconds < 10)
                    {
                        aktuelleSekunden = "0" + aktuelleZeit.Seconds.ToString();
                    }
                    else
                    {
                        aktuelleSekunden = aktuelleZeit.Seconds.ToString();
                    }
                    if (aktuelleZeit.Minutes < 10)
                    {
                        aktuelleMinuten = "0" + aktuelleZeit.Minutes.ToString();
                    }
                    else
                    {
                        aktuelleMinuten = aktuelleZeit.Minutes.ToString();
                    }

                    if (endZeit.Seconds < 10)
                    {
                        endSekunden = "0" + endZeit.Seconds.ToString();
                    }
                    else
                    {
                        endSekunden = endZeit.Seconds.ToString();
                    }
                    if (endZeit.Minutes < 10)
                    {
                        endMinuten = "0" + endZeit.Minutes.ToString();
                    }
                    else
                    {
                        endMinuten = endZeit.Minutes.ToString();
                    }

                    label1.Text = aktuelleMinuten + ":" + aktuelleSekunden + "/" + endMinuten + ":" + endSekunden;

                    try
                    {
                        // Failures are ignored so that a taskbar progress error cannot stop the
                        // timer's updates.
                        TaskbarManager.Instance.SetProgressValue(position, length);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }
        }

        private void comboBox1_MouseWheel(object sender, MouseEventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            // While the list is closed the wheel event is marked handled, so scrolling over the
            // box does not change its selection.
            if (!box.DroppedDown)
            {
                ((HandledMouseEventArgs)e).Handled = true;
            }
        }

        private void setformtitle()
        {
            if (activeItem != null)
            {
                try
                {
                    // If column 1 reads "Unbekannt" or "Unknown", the title shows only column 0;
                    // otherwise it shows "column1: column0".
                    if (activeItem.Item.SubItems[1].Text == "Unbekannt" || activeItem.Item.SubItems[1].Text == "Unknown")
                    {
                        if (easteregg == false)
                        {
                            this.Text = activeItem.Item.SubItems[0].Text;
                        }
                        else
                        {
                            this.Text = activeItem.Item.SubItems[0].Text + " (Hooray, it's my birthday!)";
                        }
                    }
                    else
                    {
                        if (easteregg == false)
                        {
                            this.Text = activeItem.Item.SubItems[1].Text + ": " + activeItem.Item.SubItems[0].Text;
                        }
                        else
                        {
                            this.Text = activeItem.Item.SubItems[1].Text + ": " + activeItem.Item.SubItems[0].Text + " (Hooray, it's my birthday!)";
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception while reading the subitems, such as a null Item, falls back to
                    // the plain program name.
                    if (easteregg == false)
                    {
                        this.Text = "REAL Shuffle Player";
                    }
                    else
                    {
                        this.Text = "REAL Shuffle Player (Hooray, it's my birthday!)";
                    }
                }
            }
            else
            {
                if (easteregg == false)
                {
                    this.Text = "REAL Shuffle Player";
                }
                else
                {
                    this.Text = "REAL Shuffle Player (Hooray, it's my birthday!)";
                }
            }
        }


        private void listBox1_ColumnClick(object sender, BetterListViewColumnClickEventArgs eventArgs)
        {

            // Bitrate is compared numerically; every other column uses the default comparer.
            if (eventArgs.ColumnHeader.Text == "Bitrate")
            {
                listBox1.ItemComparer = new NumericItemComparer();
            }
            else
            {
                listBox1.ItemComparer = new BetterListViewItemComparer();
            }
        }

        private void smoothTransitionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the check mark and the smoothTransition setting together; timer1_Tick reads
            // the setting on each tick.
            if (smoothTransitionToolStripMenuItem.Checked == false)
            {
                smoothTransitionToolStripMenuItem.Checked = true;

                Settings.Default.smoothTransition = true;

                Settings.Default.Save();
            }
            else
            {
                smoothTransitionToolStripMenuItem.Checked = false;

                Settings.Default.smoothTransition = false;

                Settings.Default.Save();
            }
        }

        private void transDurationToolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first entry means 5000 and each further entry adds 1000; e.g. index 3 gives (3 +
            // 5) * 1000 = 8000, the lead time timer1_Tick compares against.
            Settings.Default.smoothDuration = (transDurationToolStripComboBox1.SelectedIndex + 5) * 1000;

            Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose; the base class then frees the
            // form itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
