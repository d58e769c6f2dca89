/*
 * Covers several Form1 behaviours: theme and highlight menu choices stored in application
 * settings, mouse-wheel volume and the mute icon's hover state, reading embedded album art and
 * scaling it, and choosing the cover layout. It also switches playlists through comboBox1, saving
 * or asking about the previous list before loading the next one, and refreshComboBox builds that
 * list from the .rsp files in the playlists folder. setCover writes the shared cover field and
 * coverMode only shows whatever that field holds, so setCover must run for the current file before
 * coverMode(true). The focus flag is cleared while a dialog is open, so that handlers that test it
 * do not take keyboard focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Reflection;
using System.Linq;
using System.ComponentModel;
using Declarations;
using Declarations.Players;
using Implementation;
using MediaSlider;
using Declarations.Media;
using Timer = System.Windows.Forms.Timer;
using System.Diagnostics;
using ComponentOwl.BetterListView;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Taskbar;
using BrendanGrant.Helpers.FileAssociation;
using TagLib;
using System.Security.Principal;

namespace REAL_Shuffle_Player
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Toggles the highlightBold setting and the menu check mark together, saving the setting
        /// before activeItem.updateHighlight(false) runs so that the call sees the new value.
        /// </summary>
        private void dickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dickToolStripMenuItem.Checked)
            {
                dickToolStripMenuItem.Checked = false;
                Properties.Settings.Default.highlightBold = false;
                Properties.Settings.Default.Save();
                activeItem.updateHighlight(false);
            }
            else
            {
                dickToolStripMenuItem.Checked = true;
                Properties.Settings.Default.highlightBold = true;
                Properties.Settings.Default.Save();
                activeItem.updateHighlight(false);
            }
        }
        /// <summary>
        /// The five colour items work as a radio group: the clicked item is checked, the other four
        /// are cleared, and the colour name is stored as Theme. That name is also the folder under
        /// themes from which icons such as the speaker images are loaded.
        /// </summary>
        private void blueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clicking the theme that is already active returns here, so the theme is not saved
            // and applied again.
            if(blueToolStripMenuItem.Checked)
            { return; }
            blueToolStripMenuItem.Checked = true;
            redToolStripMenuItem.Checked = false;
            yellowToolStripMenuItem.Checked = false;
            greenToolStripMenuItem.Checked = false;
            blackToolStripMenuItem.Checked = false;
            Properties.Settings.Default.Theme = "blue";
            Properties.Settings.Default.Save();
            // ApplyTheme gets the setting it was just given, so the setting is saved and the theme
            // is applied from one value.
            ApplyTheme(Properties.Settings.Default.Theme);
        }

        /// <summary>
        /// Same radio-group pattern as the blue item, storing "red".
        /// </summary>
        private void redToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (redToolStripMenuItem.Checked)
            { return; }
            redToolStripMenuItem.Checked = true;
            blueToolStripMenuItem.Checked = false;
            yellowToolStripMenuItem.Checked = false;
            greenToolStripMenuItem.Checked = false;
            blackToolStripMenuItem.Checked = false;
            Properties.Settings.Default.Theme = "red";
            Properties.Settings.Default.Save();
            ApplyTheme(Properties.Settings.Default.Theme);
        }

        /// <summary>
        /// Same radio-group pattern, storing "green".
        /// </summary>
        private void greenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (greenToolStripMenuItem.Checked)
            { return; }
            greenToolStripMenuItem.Checked = true;
            redToolStripMenuItem.Checked = false;
            yellowToolStripMenuItem.Checked = false;
            blueToolStripMenuItem.Checked = false;
            blackToolStripMenuItem.Checked = false;
            Properties.Settings.Default.Theme = "green";
            Properties.Settings.Default.Save();
            ApplyTheme(Properties.Settings.Default.Theme);
        }

        /// <summary>
        /// Same radio-group pattern, storing "yellow".
        /// </summary>
        private void yellowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (yellowToolStripMenuItem.Checked)
            { return; }
            yellowToolStripMenuItem.Checked = true;
            redToolStripMenuItem.Checked = false;
            blueToolStripMenuItem.Checked = false;
            greenToolStripMenuItem.Checked = false;
            blackToolStripMenuItem.Checked = false;
            Properties.Settings.Default.Theme = "yellow";
            Properties.Settings.Default.Save();
            ApplyTheme(Properties.Settings.Default.Theme);
        }

        /// <summary>
        /// Same radio-group pattern, storing "black".
        /// </summary>
        private void blackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (blackToolStripMenuItem.Checked)
            { return; }
            blackToolStripMenuItem.Checked = true;
            redToolStripMenuItem.Checked = false;
            yellowToolStripMenuItem.Checked = false;
            greenToolStripMenuItem.Checked = false;
            blueToolStripMenuItem.Checked = false;
            Properties.Settings.Default.Theme = "black";
            Properties.Settings.Default.Save();
            ApplyTheme(Properties.Settings.Default.Theme);
        }
        /// <summary>
        /// Changes the volume in steps of 5 per wheel event, kept within 0..100. The new value goes
        /// to the player, the volume bar, the saved setting and the window title.
        /// </summary>
        private void MouseWheelHandler(object sender, MouseEventArgs e)
        {
            // Only the sign of Delta counts, so a wheel notch of 120 and a fine-scroll delta of 1
            // both move the volume by one step of 5.
            if (e.Delta > 0)
            {
                // At the top or bottom limit nothing changes, and the title and setting are not
                // rewritten.
                if (playerOne.Volume < 100)
                {
                    int vol = playerOne.Volume;
                    vol = vol + 5;
                    // The value is clamped instead of the step being refused. For example, 97
                    // becomes 102 and is cut to 100, so the top can always be reached.
                    if (vol > 100) { vol = 100; }
                    playerOne.Volume = vol;
                    // Maximum is set before Value because ProgressBar.Value throws when it is
                    // outside Minimum..Maximum, and the bar may have held a different range while
                    // it showed something else.
                    progressBar1.Maximum = 100;
                    progressBar1.Value = vol;
                    // The setting is saved on every step, so the last volume survives a restart
                    // even without a clean exit.
                    Properties.Settings.Default.volume = vol;
                    Properties.Settings.Default.Save();
                    
                    Text = "Volume: " + vol.ToString() + "%";
                }

            }
            else if (e.Delta < 0)
            {
                if (playerOne.Volume > 0)
                {
                    int vol = playerOne.Volume;
                    vol = vol - 5;
                    // Going down mirrors going up. For example, 3 - 5 = -2 is clamped to 0.
                    if (vol < 0) { vol = 0; }
                    playerOne.Volume = vol;
                    progressBar1.Maximum = 100;
                    progressBar1.Value = vol;
                    Properties.Settings.Default.volume = vol;
                    Properties.Settings.Default.Save();
                    
                    Text = "Volume: " + vol.ToString() + "%";
                }
            }
        }

        /// <summary>
        /// On hover, shows the hover variant of the speaker icon and puts the volume bar where
        /// mediaSlider1 was, loaded with the current volume and shown in the title.
        /// </summary>
        private void muteBox_MouseEnter(object sender, EventArgs e)
        {
            // A volume of 0 counts as muted for the icon, just like the Mute flag.
            if (playerOne.Volume == 0 || playerOne.Mute)
            {
                muteBox.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + @"/themes/" + Properties.Settings.Default.Theme + @"/speaker-mute.hover.png");
            }
            else
            {
                muteBox.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + @"/themes/" + Properties.Settings.Default.Theme + @"/speaker.hover.png");
            }
            mediaSlider1.Visible = false;
            progressBar1.Enabled = true;
            progressBar1.Visible = true;
            progressBar1.Maximum = 100;
            progressBar1.Value = playerOne.Volume;
            // Focus is moved to muteBox only while no dialog has cleared the focus flag. This lets
            // the form receive wheel events while the pointer is over the icon.
            if (focus) { ActiveControl = muteBox; muteBox.Focus(); }
            Text = "Volume: " + playerOne.Volume.ToString() + "%";
        }

        /// <summary>
        /// Undoes muteBox_MouseEnter: normal icon, slider back, volume bar hidden. It then gives
        /// focus to listBox1, restores the title and redraws the cover layout.
        /// </summary>
        private void muteBox_MouseLeave(object sender, EventArgs e)
        {
            if (playerOne.Volume == 0 || playerOne.Mute)
            {
                muteBox.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + @"/themes/" + Properties.Settings.Default.Theme + @"/speaker-mute.png");
            }
            else
            {
                muteBox.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + @"/themes/" + Properties.Settings.Default.Theme + @"/speaker.png");
            }
            mediaSlider1.Visible = true;
            progressBar1.Enabled = false;
            progressBar1.Visible = false;
            setFocus(listBox1);
            setformtitle();
            coverMode(true);
        }
        /// <summary>
        /// Picks one of three layouts. In a wide window (width at least 940 and ratio at least
        /// 1.45) the lists stay visible and the cover goes in specialCover. In a narrow window the
        /// cover fills panel1 behind hidden lists. Otherwise the plain list layout is used. Nothing
        /// changes while the form is minimized.
        /// </summary>
        private void coverMode(bool showCover)
        {
            // A minimized window is skipped, so a size test on a minimized form cannot choose a
            // layout.
            if (WindowState != System.Windows.Forms.FormWindowState.Minimized)
            {
                // With hideCover set, the plain layout is always used, whatever cover holds and
                // whatever showCover says.
                if (Properties.Settings.Default.hideCover)
                {
                    this.panel1.BackgroundImage = null;
                    listBox1.Visible = true;
                    listBox2.Visible = true;
                    this.label2.Visible = true;
                    maximizeLayout(false);
                    return;
                }


                // With showCover false no cover is drawn. maximizeLayout(true) is still used when
                // the window is wide and a cover exists, so the layout does not jump when the
                // cover is shown again.
                if (!showCover)
                {
                    if ((Size.Width >= 940) && (ratio >= 1.45))
                    {
                        if (cover != null)
                        {
                            this.panel1.BackgroundImage = null;
                            listBox1.Visible = true;
                            listBox2.Visible = true;
                            this.label2.Visible = true;
                            maximizeLayout(true);
                            return;
                        }
                        else
                        {
                            this.panel1.BackgroundImage = null;
                            listBox1.Visible = true;
                            listBox2.Visible = true;
                            this.label2.Visible = true;
                            maximizeLayout(false);
                            return;
                        }

                    }
                    else
                    {
                        this.panel1.BackgroundImage = null;
                        listBox1.Visible = true;
                        listBox2.Visible = true;
                        this.label2.Visible = true;
                        maximizeLayout(false);
                        return;
                    }
                }



                // Wide window with showCover true: the cover goes in specialCover beside the
                // lists, not behind them.
                if ((Size.Width >= 940) && (ratio >= 1.45))
                {
                    if (cover == null)
                    {
                        this.panel1.BackgroundImage = null;
                        listBox1.Visible = true;
                        listBox2.Visible = true;
                        this.label2.Visible = true;
                        maximizeLayout(false);
                        // No cover in a wide window: specialCover is hidden, so art from the
                        // previous track is not left on screen.
                        specialCover.Visible = false;
                    }
                    else
                    {
                        this.panel1.BackgroundImage = null;
                        listBox1.Visible = true;
                        listBox2.Visible = true;
                        this.label2.Visible = true;
                        maximizeLayout(true);
                        // cover has already been scaled by setCover to specialCover's size, so it
                        // is assigned directly.
                        specialCover.Image = cover;
                        specialCover.Visible = true;
                        return;
                    }
                }
                else
                {
                    // Narrow window with a cover: the lists and label2 are hidden so the cover in
                    // panel1's background can be seen.
                    if (cover != null)
                    {
                        listBox1.Visible = false;
                        listBox2.Visible = false;
                        this.label2.Visible = false;
                        this.panel1.BackgroundImage = cover;
                        return;
                    }
                    else
                    {
                        listBox1.Visible = true;
                        listBox2.Visible = true;
                        this.label2.Visible = true;
                        // The background is cleared only when one is set, so a narrow window with
                        // no cover does not clear an image that is already empty.
                        if (panel1.BackgroundImage != null)
                        {
                            this.panel1.BackgroundImage = null;
                        }
                        maximizeLayout(false);
                        return;
                    }
                }
                
            }
        }
        /// <summary>
        /// Loads the first embedded picture of an existing .mp3 or .flac file into cover and scales
        /// it to the control that coverMode will use. Any other file, a missing file, a tag without
        /// pictures or a read error leaves cover null.
        /// </summary>
        private void setCover(string path)
        {
            // cover is reset first, so a failed or unsupported file never keeps the previous
            // track's art.
            cover = null;
            try
            {
                System.IO.FileInfo fInfo = new System.IO.FileInfo(path);
                if (fInfo.Exists)
                {
                    // The extension test is a direct string comparison against ".mp3" and ".flac".
                    if (fInfo.Extension == ".mp3" || fInfo.Extension == ".flac")
                    {
                        try
                        {
                            TagLib.File f = TagLib.File.Create(fInfo.FullName);
                            // Only Pictures[0] is used when a tag holds several images.
                            if (f.Tag.Pictures.Length >= 1)
                            {
                                // The raw picture bytes are decoded by GDI+. A format it cannot
                                // read throws and ends in the inner catch, which sets cover to
                                // null.
                                cover = Image.FromStream(new MemoryStream(f.Tag.Pictures[0].Data.Data));
                            }
                        }
                        catch (Exception)
                        {
                            cover = null;
                        }
                    }
                }
            }
            catch (Exception) { }
            if (cover != null)
            {
                // Uses the same width-and-ratio test as coverMode, so the bitmap size matches the
                // control that will show it: specialCover on the form's BackColor, or panel1 on
                // black.
                if ((Size.Width >= 940) && (ratio >= 1.45))
                {

                    cover = FixedSize(cover, specialCover.Width, specialCover.Height, BackColor);
                }
                else
                {
                    cover = FixedSize(cover, panel1.Width, panel1.Height, Color.Black);
                }
            }
        }
        /// <summary>
        /// Scales imgPhoto to fit inside Width x Height, keeping its aspect ratio, and centres it
        /// on a canvas filled with randFarbe. It returns a new bitmap of exactly Width x Height, or
        /// null if that bitmap cannot be created.
        /// </summary>
        static Image FixedSize(Image imgPhoto, int Width, int Height, Color randFarbe)
        {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;
            float ratio = 0;

            // Each factor is the scale that would make that side fit exactly. The smaller one is
            // used, so the whole image fits.
            float nPercentW = (((float)Width) / ((float)sourceWidth));
            float nPercentH = (((float)Height) / ((float)sourceHeight));

            // Example: a 300x200 image into 100x100 gives nPercentW 0.333 and nPercentH 0.5. Width
            // limits the scale, so the image is drawn 100x66 with destY = (100 - 66.7) / 2,
            // rounded to 17: equal bars above and below.
            if (nPercentH < nPercentW)
            {
                ratio = nPercentH;
                // Only the axis with spare room gets an offset. The other axis starts at 0 because
                // the scaled image fills it.
                destX = Convert.ToInt16((Width - (sourceWidth * ratio)) / 2);
            }
            else
            {
                ratio = nPercentW;
                destY = Convert.ToInt16((Height - (sourceHeight * ratio)) / 2);
            }

            int destWidth = (int)(sourceWidth * ratio);
            int destHeight = (int)(sourceHeight * ratio);

            Bitmap bmPhoto = null;


            try
            {
                // The Bitmap constructor throws for sizes it cannot allocate, such as a width or
                // height of 0 when the target control has collapsed. The caller then stores null
                // as the cover.
                bmPhoto = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }
            catch (Exception)
            {
                return null;
            }
            // Copying the source DPI keeps DrawImage from rescaling the image because of a
            // resolution mismatch.
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);
            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            // Clearing with randFarbe colours the letterbox bars, since DrawImage covers only the
            // destination rectangle.
            grPhoto.Clear(randFarbe);
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            grPhoto.DrawImage(imgPhoto, new Rectangle(destX, destY, destWidth, destHeight), new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight), GraphicsUnit.Pixel);
            grPhoto.Dispose();
            return bmPhoto;
        }
        #region viewMethoden

        /// <summary>
        /// Moves comboBox1 to the next playlist and wraps to index 1, not 0. When the list is
        /// filled by refreshComboBox, index 0 is the temporary playlist, so cycling skips it.
        /// Changing SelectedIndex raises comboBox1_SelectedValueChanged, which does the actual
        /// switch.
        /// </summary>
        private void changePlaylist()
        {
            if (comboBox1.SelectedIndex == comboBox1.Items.Count - 1)
            {
                comboBox1.SelectedIndex = 1;
            }
            else
            {
                comboBox1.SelectedIndex += 1;
            }
        }

        /// <summary>
        /// Runs when the selected playlist changes. It stops the background worker, deals with
        /// unsaved changes to previousPlaylistName, then loads the new selection and starts
        /// playback, or resets the player if the list is empty.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            backgroundWorker1.CancelAsync();
            refreshNow = false;
            // Folder status is read from the disk before anything loads, because it decides
            // whether the old list is saved as folder sync data or as a playlist file.
            bool previousIsFolder = System.IO.Directory.Exists(previousPlaylistName);
            bool selectedIsFolder = System.IO.Directory.Exists(comboBox1.SelectedItem.ToString());
            // The save prompt is built every time but shown only for a temporary or named playlist
            // that has changed.
            TaskDialog td2 = new TaskDialog();
            td2.InstructionText = Properties.Resources.Playlist_speichern;
            td2.Text = Properties.Resources.Wollen_Sie_die_Änderungen_an_d;
            td2.FooterText = Properties.Resources.Achtung_Wenn_Sie_nicht_speiche;
            td2.FooterIcon = TaskDialogStandardIcon.Warning;
            td2.Caption = "REAL Shuffle Player";
            td2.StandardButtons = TaskDialogStandardButtons.Yes | TaskDialogStandardButtons.No;

            // Defaults to No, so paths that never show the dialog fall through to the branch that
            // just sets focus to true.
            TaskDialogResult result = TaskDialogResult.No;
            // dontSave skips the save step for a single change and is then cleared, so the next
            // change is handled normally.
            if (!dontSave)
            {
                if (previousPlaylistName != string.Empty)
                {
                    // The temporary playlist is matched by its German and English names, so it is
                    // recognised in either UI language.
                    if (previousPlaylistName == "Temporäre Playlist" || previousPlaylistName == "Temporary playlist")
                    {
                        if (listChanged)
                        {
                            focus = false;
                            result = td2.Show();
                        }
                    }
                    else if (previousIsFolder)
                    {
                        // Folder playlists are never prompted about; their played state is written
                        // each time one is left.
                        savePlayedForFolderSync(previousPlaylistName);
                    }
                    else
                    {
                        // A changed named playlist is saved only if the user answers Yes below. An
                        // unchanged one is saved without asking.
                        if (listChanged)
                        {
                            listChanged = false;
                            focus = false;
                            result = td2.Show();
                        }
                        else
                        {
                            listChanged = false;
                            saveplaylists(previousPlaylistName);
                        }
                    }
                    if (result == Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Yes)
                    {
                        focus = true;
                        // The temporary playlist has no file name, so Yes opens the naming dialog
                        // instead of saving directly.
                        if (previousPlaylistName == "Temporäre Playlist" || previousPlaylistName == "Temporary playlist")
                        {
                            focus = false;
                            dialog.Show();
                            dialog.textBox1.Text = Properties.Resources.Neue_Playlist;
                            // The handler is removed before it is added, so repeated switches
                            // attach dialog_FormClosing only once.
                            dialog.FormClosing -= new FormClosingEventHandler(dialog_FormClosing);
                            dialog.FormClosing += new FormClosingEventHandler(dialog_FormClosing);
                            listChanged = false;
                        }
                        else
                        {
                            focus = true;
                            saveplaylists(previousPlaylistName);
                            listChanged = false;
                        }

                    }
                    else
                    {
                        focus = true;
                    }
                }
            }
            else
            {
                dontSave = false;
            }
            // The selection is loaded the same way as the save step decided: temporary resets, a
            // folder is scanned, anything else is read as a saved playlist.
            if (comboBox1.SelectedItem.ToString() == "Temporäre Playlist" || comboBox1.SelectedItem.ToString() == "Temporary playlist")
            {
                clearAndReset();
            }
            else if (selectedIsFolder)
            {
                loadDirectory(comboBox1.SelectedItem.ToString());
            }
            else
            {
                loadplaylists(comboBox1.SelectedItem.ToString());
            }
            // An empty result, including the temporary playlist after clearAndReset, resets the
            // player instead of calling play.
            if (listBox1.Items.Count == 0)
            {
                clearAndReset();
            }
            else
            {
                play(true);
            }
            // Recorded last, so the next change saves or prompts about the list that was just
            // loaded.
            previousPlaylistName = comboBox1.SelectedItem.ToString();
            listChanged = false;
        }

        /// <summary>
        /// Rebuilds comboBox1: the temporary playlist at index 0, Favoriten at index 1, then one
        /// entry for each other saved playlist found in the playlists folder.
        /// </summary>
        public void refreshComboBox()
        {
            comboBox1.Items.Clear();
            comboBox1.Items.Add(Properties.Resources.Temporäre_Playlist);
            // Favoriten is always listed. If its playing file is missing, an empty pair of playing
            // and played files is written first, so loading it afterwards finds files.
            if (System.IO.File.Exists(appData + @"\REAL Shuffle Player\playlists\" + Properties.Resources.Favoriten + @"(playing).rsp"))
            {
                comboBox1.Items.Add(Properties.Resources.Favoriten);
            }
            else
            {
                REALShufflePlayerSongList favoriten;
                favoriten = new REALShufflePlayerSongList(false, null, 0);
                favoriten.isFolderPlaylist = false;
                // The same empty list is serialized twice, with playingList switched between the
                // writes, to produce the (playing) and (played) files.
                favoriten.playingList = true;
                SerializeRSP(favoriten, appData + @"\REAL Shuffle Player\playlists\" + Properties.Resources.Favoriten + @"(playing).rsp");
                favoriten.playingList = false;
                SerializeRSP(favoriten, appData + @"\REAL Shuffle Player\playlists\" + Properties.Resources.Favoriten + @"(played).rsp");
                comboBox1.Items.Add(Properties.Resources.Favoriten);
            }

            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(appData + @"\REAL Shuffle Player\playlists");
            // Each saved playlist is a pair of .rsp files. Only the (playing) file is listed, so
            // each playlist appears once.
            foreach (var fi in di.GetFiles())
            {
                if (fi.Extension == ".rsp")
                {
                    if (!fi.Name.Contains("(played)"))
                    {
                        // Favourites files in either language are skipped here because Favoriten
                        // was already added at index 1.
                        if (!fi.Name.Contains("Favorites") && !fi.Name.Contains("Favoriten"))
                        {
                            if (fi.Name.Contains("(playing)"))
                            {
                                if (fi.Name.Contains("=") || fi.Name.Contains("§"))
                                {
                                    // The last 13 characters are "(playing).rsp". For example,
                                    // "Rock(playing).rsp" becomes "Rock".
                                    string file = fi.Name.Remove(fi.Name.Length - 13);
                                    // Folder playlists store their path with "=" for ":" and "§"
                                    // for the folder separator, so "C=§Music" is shown as "C:\Music".
                                    file = file.Replace("=", ":");
                                    file = file.Replace("§", System.IO.Path.DirectorySeparatorChar.ToString());
                                    comboBox1.Items.Add(file);
                                }
                                else
                                {
                                    comboBox1.Items.Add(fi.Name.Remove(fi.Name.Length - 13));
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        private void startAsAdmin_Click(object sender, EventArgs e)
        {
            startAsAdmin();
        }
        /// <summary>
        /// Checks whether the current Windows identity is in the Administrators role. Under UAC a
        /// non-elevated process of an admin user reports false.
        /// </summary>
        internal static bool IsElevated()
        {
            var id = WindowsIdentity.GetCurrent();
            var p = new WindowsPrincipal(id);
            return p.IsInRole(WindowsBuiltInRole.Administrator);
        }       
        /// <summary>
        /// Toggles the .m3u association. Changing it needs elevation; without elevation td is shown
        /// instead. The check mark follows the action taken.
        /// </summary>
        private void öffnePlaylistm3uMitREALShufflePlayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsElevated())
            {
                if (öffnePlaylistm3uMitREALShufflePlayerToolStripMenuItem.Checked)
                {
                    // Unchecking deletes the association for the extension.
                    new FileAssociationInfo(".m3u").Delete();
                    öffnePlaylistm3uMitREALShufflePlayerToolStripMenuItem.Checked = false;
                }
                else
                {
                    // Checking registers the running exe with the music.ico of the current theme,
                    // so the icon's folder depends on the Theme setting at this moment.
                    FileAssociation.Associate(".m3u", "REAL Shuffle Player", "M3U Playlist", Application.StartupPath + @"\themes\" + Properties.Settings.Default.Theme + @"\music.ico", Application.StartupPath + @"\REAL Shuffle Player.exe");
                    öffnePlaylistm3uMitREALShufflePlayerToolStripMenuItem.Checked = true;
                }
            }
            else
            {
                // focus is off only while td is shown, and comes back on after Show returns.
                focus = false;
                td.Show();
                focus = true;
            }
        }

        /// <summary>
        /// Same pattern for .xspf.
        /// </summary>
        private void öffnePlaylistxspfMitREALShufflePlayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsElevated())
            {
                if (öffnePlaylistxspfMitREALShufflePlayerToolStripMenuItem.Checked)
                {
                    new FileAssociationInfo(".xspf").Delete();
                    öffnePlaylistxspfMitREALShufflePlayerToolStripMenuItem.Checked = false;
                }
                else
                {
                    FileAssociation.Associate(".xspf", "REAL Shuffle Player", "XSPF Playlist", Application.StartupPath + @"\themes\" + Properties.Settings.Default.Theme + @"\music.ico", Application.StartupPath + @"\REAL Shuffle Player.exe");
                    öffnePlaylistxspfMitREALShufflePlayerToolStripMenuItem.Checked = true;
                }
            }
            else
            {
                focus = false;
                td.Show();
                focus = true;
            }
        }

        /// <summary>
        /// Same pattern for .mp3.
        /// </summary>
        private void öffneAudiomp3MitREALShufflePlayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsElevated())
            {
                if (öffneAudiomp3MitREALShufflePlayerToolStripMenuItem.Checked)
                {
                    new FileAssociationInfo(".mp3").Delete();
                    öffneAudiomp3MitREALShufflePlayerToolStripMenuItem.Checked = false;
                }
                else
                {
                    FileAssociation.Associate(".mp3", "REAL Shuffle Player", "MP3 Audio", Application.StartupPath + @"\themes\" + Properties.Settings.Default.Theme + @"\music.ico", Application.StartupPath + @"\REAL Shuffle Player.exe");
                    öffneAudiomp3MitREALShufflePlayerToolStripMenuItem.Checked = true;
                }
            }
            else
            {
                focus = false;
                td.Show();
                focus = true;
            }
        }

        /// <summary>
        /// Same pattern for .flac.
        /// </summary>
        private void öffneAudioflacMitREALShufflePlayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsElevated())
            {
                if (öffneAudioflacMitREALShufflePlayerToolStripMenuItem.Checked)
                {
                    new FileAssociationInfo(".flac").Delete();
                    öffneAudioflacMitREALShufflePlayerToolStripMenuItem.Checked = false;
                }
                else
                {
                    FileAssociation.Associate(".flac", "REAL Shuffle Player", "FLAC Audio", Application.StartupPath + @"\themes\" + Properties.Settings.Default.Theme + @"\music.ico", Application.StartupPath + @"\REAL Shuffle Player.exe");
                    öffneAudioflacMitREALShufflePlayerToolStripMenuItem.Checked = true;
                }
            }
            else
            {
                focus = false;
                td.Show();
                focus = true;
            }
        }
        /// <summary>
        /// Closes td and turns focus back on.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            focus = true;
            td.Close();
        }
        /// <summary>
        /// Also turns off dynIcon, both the saved setting and the menu check mark, before closing
        /// td.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.dynIcon = false;
            Properties.Settings.Default.Save();
            iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem.Checked = false;
            focus = true;
            td.Close();           
        }
        /// <summary>
        /// Starts a new instance of this executable and exits the current one only if that start
        /// succeeds.
        /// </summary>
        public void startAsAdmin()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = Assembly.GetExecutingAssembly().Location;
            // The "runas" verb with UseShellExecute asks Windows to elevate and shows the UAC
            // prompt. If the prompt is declined, Process.Start throws Win32Exception.
            startInfo.Verb = "runas";
            try
            {
                Process.Start(startInfo);
                // Exit runs only after Process.Start returns, so a declined prompt leaves this
                // instance running.
                Application.Exit();
            }
            catch (Win32Exception)
            {
                //If you cancel, do nothing
            }
        }

        /// <summary>
        /// Switching dynIcon off happens at once. Switching it on first asks for confirmation and
        /// sets the setting and check mark only on Yes.
        /// </summary>
        private void iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem.Checked)
            {
                Properties.Settings.Default.dynIcon = false;
                Properties.Settings.Default.Save();
                iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem.Checked = false;
            }
            else
            {
                TaskDialog td1 = new TaskDialog();
                td1.InstructionText = Properties.Resources.Sind_sie_damit_einverstanden;
                td1.Text = Properties.Resources.Diese_Funktion_ändert_das_Icon;
                td1.Icon = TaskDialogStandardIcon.Information;
                td1.Caption = "REAL Shuffle Player";
                td1.StandardButtons = TaskDialogStandardButtons.Yes | TaskDialogStandardButtons.No;
                // focus stays false while the confirmation is open and is set back to true
                // whatever the answer.
                focus = false;
                TaskDialogResult result = td1.Show();
                if (result == Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Yes)
                {
                    Properties.Settings.Default.dynIcon = true;
                    Properties.Settings.Default.Save();
                    iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem.Checked = true;
                }
                focus = true;
            }
        }
    }
}
