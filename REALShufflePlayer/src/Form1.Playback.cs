/*
 * Runs track playback for the main form: it picks the next or previous track, starts it, and keeps
 * the play/pause, mute, seek and tooltip controls in step. listBox1 holds the tracks to choose
 * from. In the ishuffle mode each finished track moves to the top of listBox2, so stepping back
 * walks down listBox2. nextTrack and previousTrack choose an item and pass it to Activate.
 * Activate records the item in activeItem and previousItems, opens it in playerOne (or hands the
 * old track to playerTwo for a smooth change), then refreshes tags, cover and title. Column 5 of
 * every row is the file path, used to match the playing row and to delete files; listChanged is
 * raised when a list is edited and, while it stays false, nextTrack saves state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Declarations;
using Declarations.Media;
using Declarations.Players;
using ComponentOwl.BetterListView;
using Microsoft.WindowsAPICodePack.Taskbar;
using REAL_Shuffle_Player.Properties;


namespace REAL_Shuffle_Player
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Removes the selected rows of listBox1 and/or listBox2, and optionally their files. A row
        /// whose path in column 5 equals the active row's path goes to removeActiveTrack with the
        /// same fromDisk flag instead of being removed here. Every other removed row sets
        /// listChanged, which keeps nextTrack from saving afterwards.
        /// </summary>
        void deleteSelected(bool list1, bool list2, bool fromDisk)
        {
            if (list1)
            {
                if (listBox1.SelectedItems.Count != 0)
                {
                    foreach (BetterListViewItem item in listBox1.SelectedItems)
                    {
                        if (activeItem.Item != null && activeItem.Item.SubItems[5].Text == item.SubItems[5].Text)
                            removeActiveTrack(fromDisk);
                        else
                        {
                            string path = item.SubItems[5].Text;
                            listBox1.Items.Remove(item);
                            if (fromDisk)
                            {
                                FileInfo file = new FileInfo(path);
                                if (file.Exists)
                                {
                                    // Clearing attributes such as read-only first lets
                                    // FileInfo.Delete succeed, since deleting a read-only file
                                    // throws.
                                    file.Attributes = FileAttributes.Normal;
                                    file.Delete();
                                }
                            }
                            listChanged = true;
                        }
                    }
                }
            }
            if (list2)
            {
                if (listBox2.SelectedItems.Count != 0)
                {
                    // Same steps as for listBox1, applied to the rows selected in listBox2.
                    foreach (BetterListViewItem item in listBox2.SelectedItems)
                    {
                        if (activeItem.Item != null && activeItem.Item.SubItems[5].Text == item.SubItems[5].Text)
                            removeActiveTrack(fromDisk);
                        else
                        {
                            string path = item.SubItems[5].Text;
                            listBox2.Items.Remove(item);
                            if (fromDisk)
                            {
                                FileInfo file = new FileInfo(path);
                                if (file.Exists)
                                {
                                    file.Attributes = FileAttributes.Normal;
                                    file.Delete();
                                }
                            }
                            listChanged = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Steps back in one of three ways: through the previousItems history in plain shuffle,
        /// down listBox2 in ishuffle, or one row up in listBox1 without shuffle. When there is
        /// nothing to go back to, Resources.Ich_kann_nicht is shown.
        /// </summary>
        public void previousTrack()
        {
            if (Settings.Default.shuffle)
            {
                if (!Settings.Default.ishuffle)
                {
                    bool hasPrevious = true;
                    BetterListViewItem previousItem = new BetterListViewItem();
                    try
                    {
                        // previousItems ends with the current track, so the entry before it is the
                        // one to return to. With fewer than two entries the index is out of range
                        // and the catch takes over.
                        previousItem = previousItems[previousItems.Count - 2];
                    }
                    catch (Exception)
                    {
                        hasPrevious = false;
                        // focus is cleared while the message box is open so setFocus does not pull
                        // focus into a list meanwhile.
                        focus = false;
                        MessageBox.Show(Resources.Ich_kann_nicht);
                        focus = true;
                    }
                    if (hasPrevious)
                    {
                        Activate(previousItem, listBox1, true,false);
                        // Activate has just appended previousItem again. Dropping the last two entries
                        // makes previousItem the last one and takes out the track left behind, so presses
                        // keep stepping back.
                        previousItems.RemoveRange(previousItems.Count - 2, 2);
                    }
                }
                else
                {
                    if (activeItem.Item != null)
                    {
                        // Finished tracks are inserted at index 0 of listBox2, so while the
                        // current track is still in listBox1 the one played last is
                        // listBox2.Items[0].
                        if (activeItem.isListBox1)
                        {
                            if (listBox2.Items.Count != 0)
                                Activate(listBox2.Items[0], listBox2, true,false);
                            else
                                MessageBox.Show(Resources.Ich_kann_nicht);
                        }
                        else
                        {
                            try
                            {
                                // Inside listBox2 the next index down is the track played before
                                // this one; past the last row the indexer throws and the message
                                // is shown.
                                Activate(listBox2.Items[activeItem.Item.Index + 1], listBox2, true,false);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(Resources.Ich_kann_nicht);
                            }
                        }
                    }
                }
            }
            else
            {
                if (listBox1.Items.Count != 0)
                {
                    // Without shuffle, step up one row; from row 0, or when nothing is active,
                    // wrap to the last row.
                    if (activeItem.Item != null && activeItem.Item.Index != 0)
                        Activate(listBox1.Items[activeItem.Item.Index - 1], listBox1, true,false);
                    else
                        Activate(listBox1.Items[listBox1.Items.Count - 1], listBox1, true,false);
                }
                else
                    MessageBox.Show(Resources.Ich_kann_nicht);
            }
        }

        /// <summary>
        /// Chooses and starts the following track. smooth is passed on to Activate, which drops it
        /// unless something is playing and the setting is on. Where reihe is not empty, its first
        /// entry goes to restoreState instead of a fresh choice. Random picks index listBox1 with
        /// the value of random left by the previous call, then draw the value for the next call.
        /// </summary>
        public void nextTrack(bool smooth)
        {
            if (listBox1.Items.Count != 0)
            {
                if (Settings.Default.shuffle)
                {
                    if (Settings.Default.ishuffle)
                    {
                        if (activeItem.Item == null)
                        {
                            if (reihe.Count == 0)
                            {
                                // random was drawn at the end of an earlier call, and the list may
                                // have changed since then; refreshRandomIfNecessary runs before it
                                // is used as an index.
                                refreshRandomIfNecessary();
                                Activate(listBox1.Items[random], listBox1, true, smooth);
                            }
                            else
                                restoreState(reihe[0], true, smooth);
                            // The basis is one less than the count because the next call in this
                            // mode first moves an active track from listBox1 to listBox2. With 10
                            // rows, 9 remain when random is next used.
                            randomBasis = listBox1.Items.Count - 1;
                            random = GetRandom(randomBasis);
                        }
                        else if (activeItem.isListBox1)
                        {
                            if (listBox1.Items.Count > 1)
                            {
                                // The finished track leaves listBox1 and goes to the top of
                                // listBox2, which is the order previousTrack relies on.
                                listBox1.Items.Remove(activeItem.Item);
                                listBox2.Items.Insert(0, activeItem.Item);
                                if (reihe.Count == 0)
                                {
                                    refreshRandomIfNecessary();
                                    Activate(listBox1.Items[random], listBox1, true, smooth);
                                }
                                else
                                    restoreState(reihe[0], true, smooth);
                                randomBasis = listBox1.Items.Count - 1;
                                random = GetRandom(randomBasis);
                            }
                            else if (listBox2.Items.Count != 0)
                            {
                                // Only the current track is left in listBox1 while listBox2 has
                                // played tracks; normalizeListBoxes runs before the current track
                                // is moved and the next one is chosen.
                                normalizeListBoxes();
                                listBox1.Items.Remove(activeItem.Item);
                                listBox2.Items.Insert(0, activeItem.Item);
                                if (reihe.Count == 0)
                                {
                                    refreshRandomIfNecessary();
                                    Activate(listBox1.Items[random], listBox1, true, smooth);
                                }
                                else
                                    restoreState(reihe[0], true, smooth);
                                randomBasis = listBox1.Items.Count - 1;
                                random = GetRandom(randomBasis);
                            }
                            else if (listBox1.Items.Count == 1)
                            {
                                // A single track in total is rewound and kept playing instead of a
                                // new one being chosen.
                                playerOne.Position = 0f;
                                play(true);
                            }
                            else
                            {
                                play(false);
                                playerOne.Stop();
                                mediaSlider1.Value = 0;
                            }
                        }
                        else if (listBox1.Items.Count != 0)
                        {
                            // The active track is in listBox2 (reached by stepping back), so
                            // nothing is moved and a pick is made from listBox1.
                            if (reihe.Count == 0)
                            {
                                refreshRandomIfNecessary();
                                Activate(listBox1.Items[random], listBox1, true, smooth);
                            }
                            else
                                restoreState(reihe[0], true, smooth);
                            randomBasis = listBox1.Items.Count - 1;
                            random = GetRandom(randomBasis);
                        }
                        else
                        {
                            normalizeListBoxes();
                            if (listBox1.Items.Count == 1)
                                Activate(listBox1.Items[0], listBox1, true, smooth);
                            else
                            {
                                if (reihe.Count == 0)
                                {
                                    refreshRandomIfNecessary();
                                    Activate(listBox1.Items[random], listBox1, true, smooth);
                                }
                                else
                                    restoreState(reihe[0], true, smooth);
                                randomBasis = listBox1.Items.Count - 1;
                                random = GetRandom(randomBasis);
                            }
                        }
                    }
                    else
                    {
                        if (reihe.Count == 0)
                        {
                            refreshRandomIfNecessary();
                            Activate(listBox1.Items[random], listBox1, true, smooth);
                        }
                        else
                            restoreState(reihe[0], true, smooth);
                        // Plain shuffle never takes rows out of listBox1, so the basis is the full
                        // count: 10 for 10 rows, against 9 in the ishuffle branches.
                        randomBasis = listBox1.Items.Count;
                        random = GetRandom(randomBasis);
                    }
                }
                else if (activeItem.Item != null)
                {
                    try
                    {
                        // Sequential order: advance one row and wrap from the last row to row 0.
                        if (activeItem.Item.Index != listBox1.Items.Count - 1)
                        {
                            if (reihe.Count == 0)
                                Activate(listBox1.Items[activeItem.Item.Index + 1], listBox1, true, smooth);
                            else
                                restoreState(reihe[0], true, smooth);
                        }
                        else if (reihe.Count == 0)
                            Activate(listBox1.Items[0], listBox1, true, smooth);
                        else
                            restoreState(reihe[0], true, smooth);
                    }
                    catch (Exception)
                    {
                        // Any exception while stepping ahead falls back to the first row.
                        Activate(listBox1.Items[0], listBox1, true, smooth);
                    }
                }
                else if (reihe.Count == 0)
                    Activate(listBox1.Items[0], listBox1, true, smooth);
                else
                    restoreState(reihe[0], true, smooth);
            }
            else if (listBox2.Items.Count != 0)
            {
                // listBox1 is empty but listBox2 is not, so normalizeListBoxes runs and nextTrack
                // is called again. That inner call also reaches the save step below, so the outer
                // call saves a second time.
                normalizeListBoxes();
                nextTrack(false);
            }
            // Saving is skipped while listChanged is set. A combo entry naming an existing
            // directory saves folder sync state and returns; any other entry is passed to
            // saveplaylists.
            if (!listChanged)
            {
                if (Directory.Exists(comboBox1.SelectedItem.ToString()))
                {
                    savePlayedForFolderSync(comboBox1.SelectedItem.ToString());
                    return;
                }
                saveplaylists(comboBox1.SelectedItem.ToString());
            }
        }

        private void previousBox5_Click(object sender, EventArgs e)
        {
            previousTrack();
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            previousTrack();
        }

        private void listBox1_ItemActivate(object sender, EventArgs e)
        {
            // Starts the first selected row with a fresh player and no smooth transition.
            Activate(listBox1.SelectedItems[0], listBox1, true,false);
        }

        private void listBox2_ItemActivate(object sender, EventArgs e)
        {
            Activate(listBox2.SelectedItems[0], listBox2, true,false);
        }

        /// <summary>
        /// A change made while userChangeIdentifier is "timer" is neither applied to the player nor
        /// shown in the label. The flag goes back to "user" after every change, so the next change
        /// is treated as the user's unless "timer" is set again first.
        /// </summary>
        private void mediaSlider1_ValueChanged(object sender, EventArgs e)
        {
            if (userChangeIdentifier != "timer")
            {
                // Position is set as the fraction value / Length; a value of 45000 with a Length
                // of 180000 gives 0.25.
                float relpos = ((1f/playerOne.Length)*mediaSlider1.Value);
                playerOne.Position = relpos;
                // Value and Maximum are read as milliseconds: 125000 becomes 2 minutes 5 seconds
                // and, after zero padding, shows as 02:05. TimeSpan.Minutes leaves out whole
                // hours.
                aktuelleZeit = new TimeSpan(0, 0, 0, 0, mediaSlider1.Value);
                endZeit = new TimeSpan(0, 0, 0, 0, mediaSlider1.Maximum);
                string aktSec, aktMin;
                if (aktuelleZeit.Seconds < 10)
                    aktSec = "0" + aktuelleZeit.Seconds.ToString();
                else aktSec = aktuelleZeit.Seconds.ToString();
                if (aktuelleZeit.Minutes < 10)
                    aktMin = "0" + aktuelleZeit.Minutes.ToString();
                else
                    aktMin = aktuelleZeit.Minutes.ToString();
                string endSec, endMin;
                if (endZeit.Seconds < 10)
                    endSec = "0" + endZeit.Seconds.ToString();
                else
                    endSec = endZeit.Seconds.ToString();
                if (endZeit.Minutes < 10)
                    endMin = "0" + endZeit.Minutes.ToString();
                else
                    endMin = endZeit.Minutes.ToString();
                toolTip1.SetToolTip(mediaSlider1, aktMin + ":" + aktSec);
                label1.Text = aktMin + ":" + aktSec + "/" + endMin + ":" + endSec;
            }
            userChangeIdentifier = "user";
        }

        /// <summary>
        /// Makes item the active track, starts it when resetPlayer is true, then refreshes row
        /// text, cover, window title and thumbnail. If the file in column 5 is gone, the row is
        /// removed from lb, listChanged is set and nextTrack is called, so a run of missing files
        /// is skipped one call after another.
        /// </summary>
        private void Activate(BetterListViewItem item, BetterListView lb, bool resetPlayer, bool smooth)
        {
            if (!playerOne.IsPlaying || !Settings.Default.smoothTransition)
                smooth = false;
            if (File.Exists(item.SubItems[5].Text))
            {
                // This sets activeItem even when lb is empty, where the block below is skipped.
                if (activeItem.Item == null)
                {
                    activeItem.Item = item;
                    // Which list the item belongs to is known only from the control's Name; any
                    // other name leaves isListBox1 as it was.
                    if (lb.Name == "listBox1")
                        activeItem.isListBox1 = true;
                    else if (lb.Name == "listBox2")
                        activeItem.isListBox1 = false;
                }
                if (lb.Items.Count != 0)
                {
                    FileInfo file = new FileInfo(item.SubItems[5].Text);
                    activeItem.Item = item;
                    if (lb.Name == "listBox1")
                        activeItem.isListBox1 = true;
                    else if (lb.Name == "listBox2")
                        activeItem.isListBox1 = false;
                    // Every activation is appended to the history, including those from
                    // previousTrack, which trims the list right after.
                    previousItems.Add(activeItem.Item);
                    if (resetPlayer)
                    {
                        if (!smooth) //easy mode
                        {
                            string fileUri = Uri.EscapeDataString(file.FullName);
                            mediaOne = m_factory.CreateMedia<IMedia>("file:///" + fileUri);
                            // The old player is stopped and replaced by a new one rather than
                            // reused.
                            playerOne.Stop();
                            playerOne = m_factory.CreatePlayer<IAudioPlayer>();
                            playerOne.Open(mediaOne);
                            playerOne.Play();
                            playerOne.Volume = Settings.Default.volume;
                            playerOne.Mute = Settings.Default.mute;
                        }
                        else //smooth mode
                        {
                            //kopiere mediaOne nach 2
                            mediaTwo = m_factory.CreateMedia<IMedia>(mediaOne.Input);
                            // The track that was playing is reopened on playerTwo and moved to
                            // playerOne's position, so it goes on sounding after playerOne is
                            // stopped.
                            playerTwo = m_factory.CreatePlayer<IAudioPlayer>();
                            playerTwo.Volume = Settings.Default.volume;
                            playerTwo.Open(mediaTwo);

                            playerTwo.Volume = Settings.Default.volume;
                            playerTwo.Play();
                            playerTwo.Position = playerOne.Position;
                            playerOne.Stop();
                            playerTwo.Volume = Settings.Default.volume;
                            playerTwo.Mute = Settings.Default.mute;

                            string fileUri = Uri.EscapeDataString(file.FullName);
                            mediaOne = m_factory.CreateMedia<IMedia>("file:///" + fileUri);
                            // The new track opens on a new playerOne at volume 0 while playerTwo
                            // still plays; the repeating transitTimer is started along with it.
                            playerOne = m_factory.CreatePlayer<IAudioPlayer>();
                            playerOne.Open(mediaOne);
                            playerOne.Volume = 0;
                            playerOne.Mute = Settings.Default.mute;
                            // One timer tick is intended per volume step across the whole
                            // duration. For example, a smoothDuration of 3000 and a volume of 60
                            // give 50; a volume of 0 counts as one step.
                            transitTimer.Interval = Math.Max(1, Settings.Default.smoothDuration / Math.Max(1, Settings.Default.volume));
                            transitTimer.AutoReset = true;
                            playerOne.Play();
                            transitTimer.Start();
                        }
                    }
                    // Updates the play/pause images and taskbar state; with resetPlayer false it
                    // also resumes the current playerOne if it is paused.
                    play(true);
                    try
                    {
                        // Errors from scrolling the row into view are ignored.
                        activeItem.Item.EnsureVisible();
                    }
                    catch (Exception)
                    {
                    }
                    setCover(activeItem.Item.SubItems[5].Text);
                    coverMode(true);
                    try
                    {
                        // Tags fill the row: column 0 title (file name if empty or null), 1 artist
                        // and 3 album (Resources.Unbekannt if empty or null), 2 duration as mm:ss,
                        // 4 audio bitrate. Any failure while reading tags is swallowed and leaves
                        // the row's earlier text.
                        var tags = TagLib.File.Create(file.FullName);
                        string titeltag = tags.Tag.Title;
                        string artist = tags.Tag.JoinedPerformers;
                        string album = tags.Tag.Album;
                        if (titeltag == "")
                            activeItem.Item.SubItems[0].Text = file.Name;
                        else if (titeltag == null)
                            activeItem.Item.SubItems[0].Text = file.Name;
                        else
                            activeItem.Item.SubItems[0].Text = titeltag;
                        if (artist == "")
                            activeItem.Item.SubItems[1].Text = Resources.Unbekannt;
                        else if (artist == null)
                            activeItem.Item.SubItems[1].Text = Resources.Unbekannt;
                        else
                            activeItem.Item.SubItems[1].Text = artist;
                        activeItem.Item.SubItems[2].Text = tags.Properties.Duration.ToString(@"mm\:ss");
                        if (album == "")
                            activeItem.Item.SubItems[3].Text = Resources.Unbekannt;
                        else if (album == null)
                            activeItem.Item.SubItems[3].Text = Resources.Unbekannt;
                        else
                            activeItem.Item.SubItems[3].Text = album;
                        activeItem.Item.SubItems[4].Text = tags.Properties.AudioBitrate.ToString();
                    }
                    catch (Exception)
                    {
                    }
                    setformtitle();
                    // Thumbnail and column sizes are not refreshed while the window is minimized.
                    if (WindowState != FormWindowState.Minimized)
                    {
                        setThumbnail();
                        ResizeColumnHeaders();
                    }
                }
            }
            else
            {
                // The missing file's row is dropped and the next track is tried.
                lb.Items.Remove(item);
                listChanged = true;
                nextTrack(false);
            }
        }

        private void buttonPause_Click(object sender, EventArgs e)
        {
            // Toggles between pause and play based on playerOne's current state.
            if (playerOne.IsPlaying)
                play(false);
            else
                play(true);
        }

        private void muteBox_Click(object sender, EventArgs e)
        {
            // The icon and the saved mute setting follow the state read back from playerOne after
            // the toggle. Activate applies this setting to each new player.
            playerOne.ToggleMute();
            if (!playerOne.Mute)
            {
                muteBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/speaker.png");
                Settings.Default.mute = false;
                Settings.Default.Save();
            }
            else
            {
                muteBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/speaker-mute.png");
                Settings.Default.mute = true;
                Settings.Default.Save();
            }
        }

        private void playBox3_Click(object sender, EventArgs e)
        {
            // Same toggle as the taskbar pause button.
            if (playerOne.IsPlaying)
                play(false);
            else
                play(true);
        }

        private void nextBox4_Click(object sender, EventArgs e)
        {
            // Both next controls skip without a smooth transition.
            nextTrack(false);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            nextTrack(false);
        }

        /// <summary>
        /// Does nothing while both lists are empty. Resuming when no media has been loaded yet goes
        /// through nextTrack, which chooses a track and activates it. The images, taskbar button
        /// icon, tooltip and progress state are switched to match play or pause.
        /// </summary>
        public void play(bool play)
        {
            if (listBox1.Items.Count != 0 || listBox2.Items.Count != 0)
            {
                if (play)
                {
                    if (!playerOne.IsPlaying)
                    {
                        if (mediaOne == null)
                            nextTrack(false);
                        else
                        playerOne.Play();
                    }
                    playBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/button-pause.png");
                    try
                    {
                        // A missing or unreadable .ico for the taskbar button is ignored here.
                        buttonPause.Icon = new Icon(Application.StartupPath + @"\themes\" + Settings.Default.Theme + @"\button-pause.ico");
                    }
                    catch (Exception)
                    {
                    }
                    buttonPause.Tooltip = Resources.Pause;
                    // The taskbar progress indicator is Normal while playing and Paused in the
                    // branch below.
                    TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);

                }
                else
                {
                    if (playerOne.IsPlaying)
                        playerOne.Pause();
                    playBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/button-play.png");
                    buttonPause.Icon = new Icon(Application.StartupPath + @"\themes\" + Settings.Default.Theme + @"\button-play.ico");
                    buttonPause.Tooltip = Resources.Abspielen;
                    TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Paused);

                }
            }
        }

        void setFocus(BetterListView lb)
        {
            // Focus moves to lb only while focus is true; previousTrack clears it around its
            // message box.
            if (focus)
            {
                ActiveControl = lb;
                lb.Focus();
            }
        }
         
        private void addButton1_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button restores its normal image from
            // Application.StartupPath/themes/<Theme> and calls coverMode(true); the handlers below
            // do the same for their buttons.
            addBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/button-add.png");
            coverMode(true);
        }

        private void trashBox2_MouseLeave(object sender, EventArgs e)
        {
            clearBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/bin.png");
            coverMode(true);
        }

        private void previousBox5_MouseLeave(object sender, EventArgs e)
        {
            previousBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/button-begin.png");
            coverMode(true);
        }

        private void nextBox4_MouseLeave(object sender, EventArgs e)
        {
            nextBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/button-end.png");
            coverMode(true);
        }

        private void playBox3_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the play button shows the pause or play image depending on whether playerOne
            // is playing.
            if (playerOne.IsPlaying)
            {
                playBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/button-pause.png");
            }
            else
            {
                playBox.Image = Image.FromFile(Application.StartupPath + @"/themes/" + Settings.Default.Theme + @"/button-play.png");
            }
            coverMode(true);
        }

        private void mediaSlider1_MouseLeave(object sender, EventArgs e)
        {
            // Clears the position tooltip that seeking sets.
            toolTip1.SetToolTip(mediaSlider1, null);
        }

        private void lightBox_MouseEnter(object sender, EventArgs e)
        {
            // In ishuffle mode the tooltip shows listBox2's count over both lists' total; 3 rows
            // in listBox2 and 7 in listBox1 give 3/10.
            if (Settings.Default.ishuffle)
            {
                int total = listBox2.Items.Count + listBox1.Items.Count;
                toolTip1.SetToolTip(lightBox, Resources._An_Intelligenter_Shuffle_Kein0 + listBox2.Items.Count + "/" + total);
            }
            else
            {
                toolTip1.SetToolTip(lightBox, Resources._Aus_Intelligenter_Shuffle_Kei);
            }
        }


    }
}
