/*
 * Toggles the two playback flags stored in Settings.Default (shuffle and ishuffle), moves list
 * items between listBox1 and listBox2 to match, draws random list indices and adds files or
 * folders to listBox1. Both toggle handlers run the same sequence. They may ask for confirmation
 * first, then record the active song's sub-item 5 text, player position and playing flag in a
 * restore value. Next they rebuild the lists along one of three paths, chosen by whether comboBox1
 * is on entry 0, names an existing directory, or names something else, and finally call
 * restoreState and normalansicht. GetRandom picks an index below its argument, either from an
 * online integer service or from System.Random. The add handlers share the td7 dialog field and
 * the adder collection.
 */
namespace REAL_Shuffle_Player
{
    using Microsoft.WindowsAPICodePack.Dialogs;
    using REAL_Shuffle_Player.Properties;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using ComponentOwl.BetterListView;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Switches ishuffle on or off. Only acts if any required confirmation is accepted.
        /// </summary>
        private void lightBox_Click(object sender, EventArgs e)
        {
            bool proceed = true;
            // The dialog appears only when listChanged is set and a saved source (combo index
            // other than 0) is selected. Index 0 never prompts.
            if (this.listChanged && comboBox1.SelectedIndex != 0)
            {
                TaskDialog confirm = new TaskDialog();
                confirm.Cancelable = true;
                confirm.Caption = Resources.BestätigenSieDenModuswechsel;
                confirm.InstructionText = Resources.WollenSieDieÄnderungenAnIhrerWiedergabelisteSpeichern;
                confirm.Text = Resources.BeiEinemWechselDesAbspielmodusIstEinSpeichernDerWiedergabelisteNotwendig;
                confirm.StandardButtons = TaskDialogStandardButtons.Yes | TaskDialogStandardButtons.Cancel;
                // focus is cleared while the modal dialog is open and set back to true on both
                // outcomes.
                this.focus = false;
                // Any result other than Yes, including closing the cancelable dialog, aborts the
                // switch with no state changed. Yes only clears listChanged here. The saving
                // itself happens further down through saveplaylists or savePlayedForFolderSync.
                if (confirm.Show() != TaskDialogResult.Yes)
                {
                    proceed = false;
                    this.focus = true;
                }
                else
                {
                    this.listChanged = false;
                    this.focus = true;
                }
            }
            if (!proceed)
            {
                return;
            }

            // ishuffle false means it is being turned on in this branch. The else branch turns it
            // off.
            if (Settings.Default.ishuffle == false)
            {
                lightBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Settings.Default.Theme + "/light-bulb.hover.png");
                // The tooltip shows listBox2 count over the combined total. For example, 3 items
                // in listBox2 and 7 in listBox1 give "3/10".
                int songGes = listBox2.Items.Count + listBox1.Items.Count;
                toolTip1.SetToolTip(lightBox, Resources._An_Intelligenter_Shuffle_Kein0 + listBox2.Items.Count
                    .ToString() + "/" + songGes.ToString());
                // Entry 0 is rebuilt in memory from the played collection, with no save or reload.
                if (comboBox1.SelectedIndex == 0)
                {
                    Settings.Default.ishuffle = true;
                    Settings.Default.Save();
                    // The default restore holds null, 0 and false, used when no song is active.
                    // Otherwise the current song is captured before the lists change, so
                    // restoreState can reapply it afterwards.
                    restore state = new restore(null, 0f, false);
                    if (activeItem.Item != null)
                    {
                        state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                    }
                    listBox1.BeginUpdate();
                    // Every item recorded in played is taken out of listBox1. listBox2 is then
                    // emptied and refilled from played, so listBox2 ends up holding exactly the
                    // played items.
                    foreach (BetterListViewItem item in played)
                    {
                        listBox1.Items.Remove(item);
                    }
                    listBox1.EndUpdate();
                    listBox2.BeginUpdate();
                    listBox2.Items.Clear();
                    foreach (BetterListViewItem item in played)
                    {
                        listBox2.Items.Add(item);
                    }
                    listBox2.EndUpdate();
                    restoreState(state, false, false);
                }
                else if (Directory.Exists(comboBox1.SelectedItem.ToString()))
                {
                    // Directory source path. State is captured first, and savePlayedForFolderSync
                    // runs while ishuffle still has its old value. Only then is the flag saved,
                    // the lists reset and the folder reloaded.
                    restore state = new restore(null, 0f, false);
                    if (activeItem.Item != null)
                    {
                        state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                    }
                    savePlayedForFolderSync(comboBox1.SelectedItem.ToString());
                    Settings.Default.ishuffle = true;
                    Settings.Default.Save();
                    clearAndReset();
                    loadDirectory(comboBox1.SelectedItem.ToString());
                    restoreState(state, false, false);
                }
                else
                {
                    // Remaining case: the selection is treated as a playlist. The order matches
                    // the directory path, with saveplaylists and loadplaylists in place of the
                    // folder calls.
                    restore state = new restore(null, 0f, false);
                    if (activeItem.Item != null)
                    {
                        state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                    }
                    saveplaylists(comboBox1.SelectedItem.ToString());
                    Settings.Default.ishuffle = true;
                    Settings.Default.Save();
                    clearAndReset();
                    loadplaylists(comboBox1.SelectedItem.ToString());
                    restoreState(state, false, false);
                }
            }
            else
            {
                // Turning ishuffle off restores the plain bulb image and the off tooltip.
                lightBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Settings.Default.Theme + "/light-bulb.png");
                toolTip1.SetToolTip(lightBox, Resources._Aus_Intelligenter_Shuffle_Kei);
                if (comboBox1.SelectedIndex == 0)
                {
                    Settings.Default.ishuffle = false;
                    Settings.Default.Save();
                    // For entry 0, listBox2's items are first appended to played. played may
                    // already contain them, so it can end up with duplicates.
                    foreach (BetterListViewItem item in listBox2.Items)
                    {
                        played.Add(item);
                    }
                    restore state = new restore(null, 0f, false);
                    if (activeItem.Item != null)
                    {
                        state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                    }
                    // listBox2 is emptied, and every entry of played is appended to listBox1
                    // inside one BeginUpdate/EndUpdate pair.
                    listBox2.Items.Clear();
                    listBox1.BeginUpdate();
                    foreach (BetterListViewItem item in played)
                    {
                        listBox1.Items.Add(item);
                    }
                    listBox1.EndUpdate();
                    restoreState(state, false, false);
                }
                else if (Directory.Exists(comboBox1.SelectedItem.ToString()))
                {
                    restore state = new restore(null, 0f, false);
                    if (activeItem.Item != null)
                    {
                        state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                    }
                    savePlayedForFolderSync(comboBox1.SelectedItem.ToString());
                    Settings.Default.ishuffle = false;
                    Settings.Default.Save();
                    // For saved sources, listBox2's items are cloned into moved before listBox2 is
                    // cleared. They are then inserted at the end of listBox1, after its existing
                    // items.
                    BetterListViewItemCollection moved = (BetterListViewItemCollection)listBox2.Items.Clone();
                    listBox2.Items.Clear();
                    listBox1.Items.InsertRange(listBox1.Items.Count, moved);
                    restoreState(state, false, false);
                }
                else
                {
                    restore state = new restore(null, 0f, false);
                    if (activeItem.Item != null)
                    {
                        state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                    }
                    saveplaylists(comboBox1.SelectedItem.ToString());
                    Settings.Default.ishuffle = false;
                    Settings.Default.Save();
                    BetterListViewItemCollection moved = (BetterListViewItemCollection)listBox2.Items.Clone();
                    listBox2.Items.Clear();
                    listBox1.Items.InsertRange(listBox1.Items.Count, moved);
                    restoreState(state, false, false);
                }
            }
            // normalansicht runs after every path that got past the confirmation, whichever mode
            // was chosen.
            normalansicht();
        }

        /// <summary>
        /// Switches shuffle on or off, using the same confirmation rule as lightBox_Click.
        /// </summary>
        private void shuffleBox_Click(object sender, EventArgs e)
        {
            bool proceed = true;
            if (this.listChanged && comboBox1.SelectedIndex != 0)
            {
                TaskDialog confirm = new TaskDialog();
                confirm.Cancelable = true;
                confirm.Caption = Resources.BestätigenSieDenModuswechsel;
                confirm.InstructionText = Resources.WollenSieDieÄnderungenAnIhrerWiedergabelisteSpeichern;
                confirm.Text = Resources.BeiEinemWechselDesAbspielmodusIstEinSpeichernDerWiedergabelisteNotwendig;
                confirm.StandardButtons = TaskDialogStandardButtons.Yes | TaskDialogStandardButtons.Cancel;
                this.focus = false;
                if (confirm.Show() != TaskDialogResult.Yes)
                {
                    proceed = false;
                    this.focus = true;
                }
                else
                {
                    this.listChanged = false;
                    this.focus = true;
                }
            }
            if (!proceed)
            {
                return;
            }

            // shuffle false means shuffle is being turned on in this branch.
            if (Settings.Default.shuffle == false)
            {
                shuffleBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Settings.Default.Theme + "/button-shuffle.hover.png");
                // previousItems is cleared on both switch directions.
                previousItems.Clear();
                toolTip1.SetToolTip(shuffleBox, Resources._An_Shuffle_Spielt_die_Lieder_);
                // The lightBox toggle is visible only while shuffle is on. It is hidden again in
                // the off branch.
                lightBox.Visible = true;
                // The lists are split or rejoined only when ishuffle is set. Otherwise the shuffle
                // flag is just saved and the lists stay as they are. These moves mirror
                // lightBox_Click's, with shuffle as the flag being written.
                if (Settings.Default.ishuffle)
                {
                    if (comboBox1.SelectedIndex == 0)
                    {
                        Settings.Default.shuffle = true;
                        Settings.Default.Save();
                        restore state = new restore(null, 0f, false);
                        if (activeItem.Item != null)
                        {
                            state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                        }
                        listBox1.BeginUpdate();
                        foreach (BetterListViewItem item in played)
                        {
                            listBox1.Items.Remove(item);
                        }
                        listBox1.EndUpdate();
                        listBox2.BeginUpdate();
                        listBox2.Items.Clear();
                        foreach (BetterListViewItem item in played)
                        {
                            listBox2.Items.Add(item);
                        }
                        listBox2.EndUpdate();
                        restoreState(state, false, false);
                    }
                    else if (Directory.Exists(comboBox1.SelectedItem.ToString()))
                    {
                        restore state = new restore(null, 0f, false);
                        if (activeItem.Item != null)
                        {
                            state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                        }
                        savePlayedForFolderSync(comboBox1.SelectedItem.ToString());
                        Settings.Default.shuffle = true;
                        Settings.Default.Save();
                        clearAndReset();
                        loadDirectory(comboBox1.SelectedItem.ToString());
                        restoreState(state, false, false);
                    }
                    else
                    {
                        restore state = new restore(null, 0f, false);
                        if (activeItem.Item != null)
                        {
                            state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                        }
                        saveplaylists(comboBox1.SelectedItem.ToString());
                        Settings.Default.shuffle = true;
                        Settings.Default.Save();
                        clearAndReset();
                        loadplaylists(comboBox1.SelectedItem.ToString());
                        restoreState(state, false, false);
                    }
                }
                else
                {
                    Settings.Default.shuffle = true;
                    Settings.Default.Save();
                }
            }
            else
            {
                shuffleBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Settings.Default.Theme + "/button-shuffle.png");
                previousItems.Clear();
                toolTip1.SetToolTip(shuffleBox, Resources._Aus_Shuffle_Spielt_die_Lieder);
                // ishuffle itself is not cleared when shuffle is turned off. Turning shuffle back
                // on therefore re-splits the lists through the branch above.
                lightBox.Visible = false;
                if (Settings.Default.ishuffle)
                {
                    if (comboBox1.SelectedIndex == 0)
                    {
                        Settings.Default.shuffle = false;
                        Settings.Default.Save();
                        foreach (BetterListViewItem item in listBox2.Items)
                        {
                            played.Add(item);
                        }
                        restore state = new restore(null, 0f, false);
                        if (activeItem.Item != null)
                        {
                            state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                        }
                        listBox2.Items.Clear();
                        listBox1.BeginUpdate();
                        foreach (BetterListViewItem item in played)
                        {
                            listBox1.Items.Add(item);
                        }
                        listBox1.EndUpdate();
                        restoreState(state, false, false);
                    }
                    else if (Directory.Exists(comboBox1.SelectedItem.ToString()))
                    {
                        restore state = new restore(null, 0f, false);
                        if (activeItem.Item != null)
                        {
                            state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                        }
                        savePlayedForFolderSync(comboBox1.SelectedItem.ToString());
                        Settings.Default.shuffle = false;
                        Settings.Default.Save();
                        BetterListViewItemCollection moved = (BetterListViewItemCollection)listBox2.Items.Clone();
                        listBox2.Items.Clear();
                        listBox1.Items.InsertRange(listBox1.Items.Count, moved);
                        restoreState(state, false, false);
                    }
                    else
                    {
                        restore state = new restore(null, 0f, false);
                        if (activeItem.Item != null)
                        {
                            state = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
                        }
                        saveplaylists(comboBox1.SelectedItem.ToString());
                        Settings.Default.shuffle = false;
                        Settings.Default.Save();
                        BetterListViewItemCollection moved = (BetterListViewItemCollection)listBox2.Items.Clone();
                        listBox2.Items.Clear();
                        listBox1.Items.InsertRange(listBox1.Items.Count, moved);
                        restoreState(state, false, false);
                    }
                }
                else
                {
                    Settings.Default.shuffle = false;
                    Settings.Default.Save();
                }
            }
            normalansicht();
        }

        /// <summary>
        /// Returns an index in the range 0 to basis - 1. It redraws when the drawn row of listBox1
        /// has the same sub-item 5 text as the active song. For basis 0 or 1 it returns 0 straight
        /// away without drawing.
        /// </summary>
        public int GetRandom(int basis)
        {
            if (basis == 0)
            {
                return 0;
            }

            if (basis == 1)
            {
                return 0;
            }


            bool drawAgain = true;
            int index = -1;
            // Each pass draws one value. The loop repeats only while a song is active and the draw
            // hits a row whose sub-item 5 text equals the active song's, unless listBox1 has at
            // most one item.
            while (drawAgain)
            {
                WebClient client = new WebClient();
                string drawn = string.Empty;
                // The online service takes an inclusive maximum, while Random.Next takes an
                // exclusive upper bound. For basis 5 both sources therefore yield 0 to 4.
                int maxInclusive = basis - 1;

                // With realShuffle set, the number is downloaded as text. Any exception from the
                // request falls back to a local Random draw over the same range.
                if (Settings.Default.realShuffle)
                {
                    try
                    {
                        drawn = client.DownloadString("http://www.random.org/integers/?num=1&min=0&max=" + maxInclusive.ToString() + "&col=1&base=10&format=plain&rnd=new");
                    }
                    catch (Exception)
                    {
                        Random randomClass = new Random();
                        drawn = randomClass.Next(0, basis).ToString();
                    }
                }
                else
                {
                    Random randomClass = new Random();
                    drawn = randomClass.Next(0, basis).ToString();
                }
                // The WebClient is created and disposed on every pass, including passes that never
                // use it.
                client.Dispose();


                // The drawn text is converted to an int. If conversion throws, for example on an
                // unexpected response body, a fresh local draw replaces it.
                try
                {
                    index = Convert.ToInt32(drawn);
                }
                catch (Exception)
                {
                    Random randomClass = new Random();
                    drawn = randomClass.Next(0, basis).ToString();
                    index = Convert.ToInt32(drawn);
                }
                // With no active song, the first value drawn is accepted.
                if (activeItem.Item != null)
                {
                    if (index == -1)
                    {
                        drawAgain = true;
                    }
                    else if (listBox1.Items[index].SubItems[5].Text == activeItem.Item.SubItems[5].Text)
                    {
                        // If the list has zero or one item, a match with the active song is
                        // accepted so the loop cannot repeat forever. With more items, another
                        // draw follows.
                        if (listBox1.Items.Count == 1 || listBox1.Items.Count == 0)
                        {
                            drawAgain = false;
                        }
                        else
                        {
                            drawAgain = true;
                        }
                    }
                    else
                    {
                        drawAgain = false;
                    }
                }
                else
                {
                    drawAgain = false;
                }
            }

            if (basis == 1)
            {
                index = 0;
            }

            return index;
        }

        /// <summary>
        /// Redraws random when it equals -5, or when randomBasis differs from listBox1's current
        /// item count. randomBasis itself is not updated here.
        /// </summary>
        private void refreshRandomIfNecessary()
        {
            // GetRandom is called with listBox1's count, the same list it uses to compare against
            // the active song.
            if (random == -5)
            {
                random = GetRandom(listBox1.Items.Count);
            }
            else
            {
                if (randomBasis != listBox1.Items.Count)
                {
                    random = GetRandom(listBox1.Items.Count);
                }
            }
        }

        /// <summary>
        /// Inverts the menu item's Checked state into realShuffle: checked saves false, unchecked
        /// saves true.
        /// </summary>
        private void echtenShuffleDeaktivierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (echtenShuffleDeaktivierenToolStripMenuItem.Checked == true)
            {
                Settings.Default.realShuffle = false;
                Settings.Default.Save();
            }
            else
            {
                Settings.Default.realShuffle = true;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Builds a task dialog with three command links: files, folder and folder sync. Their
        /// Click handlers are wired to addFiles_Click, addFolder_Click and foldersync_Click.
        /// </summary>
        private void addBox_Click(object sender, EventArgs e)
        {
            // The dialog is stored in td7 rather than a local so the command-link handlers can
            // close it before opening their own pickers.
            this.td7 = new TaskDialog();
            this.td7.InstructionText = Resources.Was_möchten_Sie_hinzufügen;
            this.td7.Icon = TaskDialogStandardIcon.Information;
            this.td7.Caption = "REAL Shuffle Player";
            TaskDialogCommandLink command1 = new TaskDialogCommandLink("dateien", Resources.Dateien, Resources.Ich_möchte_eine_oder_mehrere_D);
            TaskDialogCommandLink command2 = new TaskDialogCommandLink("ordner", Resources.Ordner, Resources.Ich_möchte_einen_oder_mehrere_);
            TaskDialogCommandLink command3 = new TaskDialogCommandLink("foldersync", Resources.Ordner_Playlist, Resources.Verwende_einen_Ordner_als_Play);
            command1.Click += new EventHandler(addFiles_Click);
            command2.Click += new EventHandler(addFolder_Click);
            command3.Click += new EventHandler(foldersync_Click);
            this.td7.Controls.Add(command1);
            this.td7.Controls.Add(command2);
            this.td7.Controls.Add(command3);
            this.td7.StandardButtons = TaskDialogStandardButtons.Cancel;
            // Show blocks until the dialog closes, so focus stays false for the whole time it is
            // open.
            this.focus = false;
            this.td7.Show();
            this.focus = true;
        }

        /// <summary>
        /// Closes the choice dialog, then runs the folder picker.
        /// </summary>
        private void addFolder_Click(object sender, EventArgs e)
        {
            this.td7.Close();
            QuelleHinzufügenOrdner();
        }

        /// <summary>
        /// Closes the choice dialog, then runs the multi-select file picker.
        /// </summary>
        private void addFiles_Click(object sender, EventArgs e)
        {
            this.td7.Close();
            QuelleHinzufügenDateien();
        }

        /// <summary>
        /// Lets the user pick existing files. Each pick is passed to ProcessFile as a FileInfo,
        /// then the collected adder items are added to listBox1 in one batch.
        /// </summary>
        void QuelleHinzufügenDateien()
        {
            CommonOpenFileDialog openFile = new CommonOpenFileDialog();
            openFile.EnsureReadOnly = true;
            openFile.IsFolderPicker = false;
            openFile.Multiselect = true;
            openFile.Title = Resources.REAL_Shuffle_Player_Wählen_Sie1;
            openFile.EnsureFileExists = true;
            openFile.EnsurePathExists = true;
            openFile.EnsureValidNames = true;
            if (openFile.ShowDialog() == CommonFileDialogResult.Ok)
            {
                this.focus = false;
                // Each selected path sets listChanged, so the next mode switch for a saved source
                // asks for confirmation.
                foreach (string item in openFile.FileNames)
                {
                    FileInfo file = new FileInfo(item);
                    this.listChanged = true;
                    textBox1.HideSelection = true;
                    this.ProcessFile(file);
                    this.focus = false;
                }
                // adder is added to listBox1 inside one update block and then cleared, so its
                // items are not added again on the next call.
                this.listBox1.BeginUpdate();
                this.listBox1.Items.AddRange(this.adder);
                this.listBox1.EndUpdate();
                this.adder.Clear();
                // play and createFullCollection run only when the dialog returned Ok. Cancelling
                // leaves the lists untouched.
                play(true);
                createFullCollection(true);
            }
            this.focus = true;
        }

        /// <summary>
        /// Folder counterpart of the file picker. The selected folder paths are wrapped in FileInfo
        /// and handed to ProcessFile. After that, adder is flushed into listBox1, playback starts
        /// and the full collection is rebuilt, as for files.
        /// </summary>
        void QuelleHinzufügenOrdner()
        {
            this.focus = true;
            CommonOpenFileDialog openFile = new CommonOpenFileDialog();
            openFile.EnsureReadOnly = true;
            openFile.IsFolderPicker = true;
            openFile.Multiselect = true;
            openFile.Title = Resources.REAL_Shuffle_Player_Wählen_Sie0;
            openFile.EnsurePathExists = true;
            openFile.EnsureValidNames = true;
            // focus is set true, then false before the picker opens, and true again once it
            // returns, whatever the result.
            this.focus = false;
            if (openFile.ShowDialog() == CommonFileDialogResult.Ok)
            {
                // With IsFolderPicker set, FileNames holds the chosen folder paths, and every one
                // sets listChanged.
                foreach (string folderPath in openFile.FileNames)
                {
                    FileInfo file = new FileInfo(folderPath);
                    this.listChanged = true;
                    this.ProcessFile(file);
                }
                this.listBox1.BeginUpdate();
                this.listBox1.Items.AddRange(this.adder);
                this.listBox1.EndUpdate();
                this.adder.Clear();
                play(true);
                createFullCollection(true);
            }
            this.focus = true;
        }
    }
} //end namespace
