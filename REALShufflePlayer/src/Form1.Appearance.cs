/*
 * Controls the player window's look and its file-type registration. Hover handlers swap each
 * button's image for the theme's ".hover.png" twin, and they switch cover mode on or off depending
 * on where the pointer is. ApplyTheme rebuilds every themed image, icon, colour and slider layout
 * from the saved settings and the playing state. It then checks the .m3u, .xspf, .mp3 and .flac
 * associations and, if dynIcon is on, updates the registered icon or asks for elevation through
 * the td dialog. The font and highlight-colour menu handlers save their choice to
 * Properties.Settings.Default first and then redraw from it.
 */
using BrendanGrant.Helpers.FileAssociation;
using ComponentOwl.BetterListView;
using Declarations;
using Declarations.Players;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Security.Principal;
using System.Security.Policy;
using System.Windows.Forms;
using XDMessaging;
using REAL_Shuffle_Player;
using System.Security.AccessControl;
using System.Security.Cryptography;
using TagLib;

namespace REAL_Shuffle_Player
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Hovering the first list hands it to setFocus, the same call panel1_MouseEnter makes when
        /// the pointer crosses the panel around it.
        /// </summary>
        void listBox1_MouseEnter(object sender, EventArgs e)
        {
            setFocus(listBox1);
        }

        /// <summary>
        /// Entering the bare form turns cover mode on. Most button and text-box enter handlers
        /// below pass false, and several leave handlers pass true, so the pointer's position drives
        /// the cover display.
        /// </summary>
        void Form1_MouseEnter(object sender, EventArgs e)
        {
            coverMode(true);
        }

        void nextBox_MouseEnter(object sender, EventArgs e)
        {
            // Hover images follow the pattern themes/<Theme>/<name>.hover.png under the startup
            // folder, read from the saved Theme setting on every hover. A missing file makes
            // Image.FromFile throw FileNotFoundException.
            nextBox.Image = Image.FromFile(Application.StartupPath + "/themes/"+Properties.Settings.Default.Theme+"/button-end.hover.png");
        }

        void playBox_MouseEnter(object sender, EventArgs e)
        {
            // The hover image matches the current state: the pause picture while playerOne is
            // playing, otherwise the play picture. The return stops the play image from
            // overwriting the pause one.
            if (playerOne.IsPlaying)
            {
                playBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/button-pause.hover.png");
                return;
            }
            
            playBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/button-play.hover.png");
        }

        void previousBox_MouseEnter(object sender, EventArgs e)
        {
            // Same hover swap as nextBox. This handler leaves cover mode unchanged.
            previousBox.Image = Image.FromFile(Application.StartupPath + "/themes/"+Properties.Settings.Default.Theme+"/button-begin.hover.png");
        }

        void clearBox_MouseEnter(object sender, EventArgs e)
        {
            // Unlike the transport buttons, hovering the bin also turns cover mode off.
            clearBox.Image = Image.FromFile(Application.StartupPath + "/themes/"+Properties.Settings.Default.Theme+"/bin.hover.png");
            coverMode(false);
        }

        void addBox_MouseEnter(object sender, EventArgs e)
        {
            // Hover swap plus cover mode off, the same pair clearBox uses.
            addBox.Image = Image.FromFile(Application.StartupPath + "/themes/"+Properties.Settings.Default.Theme+"/button-add.hover.png");
            coverMode(false);
        }

        void saveBox_MouseEnter(object sender, EventArgs e)
        {
            // saveBox_MouseLeave below restores floppy-disk.png and turns cover mode back on.
            saveBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/floppy-disk.hover.png");
            coverMode(false);
        }

        void comboBox1_MouseEnter(object sender, EventArgs e)
        {
            // Entering the combo box turns cover mode off.
            coverMode(false);
        }

        void comboBox1_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the combo box also passes false, so cover mode stays off until another
            // handler such as Form1_MouseEnter turns it on again.
            coverMode(false);
        }

        void searchButton_MouseEnter(object sender, EventArgs e)
        {
            // The search button swaps to its hover image and, like the other buttons, turns cover
            // mode off while the pointer is over it.
            searchButton.Image = Image.FromFile(Application.StartupPath + "/themes/" +Properties.Settings.Default.Theme+"/search.hover.png");
            coverMode(false);
        }

        void textBox2_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the search text box turns cover mode back on, undoing textBox2_MouseEnter.
            coverMode(true);
        }

        void searchButton_MouseLeave(object sender, EventArgs e)
        {
            // The non-hover search.png comes back from the current theme folder, and cover mode
            // turns on again.
            searchButton.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/search.png");
            coverMode(true);
        }
        void textBox2_MouseEnter(object sender, EventArgs e)
        {
            coverMode(false);
        }

        void heartBox_MouseEnter(object sender, EventArgs e)
        {
            // Only two heart hover images are used. Any theme other than "black" takes the red
            // folder's file, so with Theme "blue" the path is themes/red/heart.hover.png.
            if (Properties.Settings.Default.Theme != "black")
            {
                heartBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + "red" + "/heart.hover.png");
            }
            else
            {
                heartBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + "black" + "/heart.hover.png");
            }
            coverMode(false);
        }

        void heartBox_MouseLeave(object sender, EventArgs e)
        {
            // The leave image comes from the saved theme's own folder, so the hover and normal
            // hearts can come from different folders. Both enter and leave pass false to
            // coverMode.
            heartBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/heart.png");
            coverMode(false);
        }

        void themesToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            // The Themes drop-down opens on hover, without a click.
            themesToolStripMenuItem.ShowDropDown();
        }

        void hilfeToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            // Same open-on-hover behaviour for the help menu.
            hilfeToolStripMenuItem.ShowDropDown();
        }

        void panel1_MouseEnter(object sender, EventArgs e)
        {
            // Cover mode goes off and the first list gets focus whenever the pointer crosses the
            // panel.
            coverMode(false);
            setFocus(listBox1);
        }

        void listBox2_MouseEnter_1(object sender, EventArgs e)
        {
            // Hovering the second list hands it to setFocus, so keyboard input follows the pointer
            // between the two lists.
            setFocus(listBox2);
        }

        void lightBox_MouseLeave(object sender, EventArgs e)
        {
            // The tooltip is chosen from the ishuffle setting using the same pair of resources
            // that ApplyTheme sets. On leave the tooltip text is refreshed, but the image is not.
            if (!Properties.Settings.Default.ishuffle)
            {
                toolTip1.SetToolTip(lightBox, Properties.Resources._An_Intelligenter_Shuffle_Kein);
            }
            else
            {
                toolTip1.SetToolTip(lightBox, Properties.Resources._Aus_Intelligenter_Shuffle_Kei);
            }
            coverMode(true);
        }

        void shuffleBox_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the shuffle button only turns cover mode back on. The shuffle image and
            // tooltip are set in ApplyTheme.
            coverMode(true);
        }

        void saveBox_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal floppy image from the saved theme, pairing with
            // saveBox_MouseEnter.
            saveBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/floppy-disk.png");
            coverMode(true);
        }

        /// <summary>
        /// s picks the folder for addBox, clearBox, previousBox, searchButton, heartBox, nextBox,
        /// saveBox and muteBox, and it picks the colour branch. Every other image and icon is read
        /// from Properties.Settings.Default.Theme, so a call whose s differs from the saved Theme
        /// mixes files from both folders.
        /// </summary>
        public void ApplyTheme(string s)
        {
            Icon playIcon;
            Icon pauseIcon;

            //PictureBox
            addBox.Image = Image.FromFile(Application.StartupPath + "/themes/"+s+"/button-add.png");
            // Each path must exist under themes/<s>/; the first missing image throws and ends the
            // method before the colours and associations are applied.
            clearBox.Image = Image.FromFile(Application.StartupPath + "/themes/"+s+"/bin.png");
            previousBox.Image = Image.FromFile(Application.StartupPath + "/themes/"+s+"/button-begin.png");
            searchButton.Image = Image.FromFile(Application.StartupPath + "/themes/"+s+"/search.png");
            heartBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + s + "/heart.png");

            // Ico
            playIcon = new Icon(Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\button-play.ico");
            // Both icons are loaded before the branch, so button-play.ico and button-pause.ico
            // must both exist even though only one is assigned.
            pauseIcon = new Icon(Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\button-pause.ico");
            
            // The playBox picture, the buttonPause icon and its tooltip all mirror
            // playerOne.IsPlaying: while playing they offer "Pause", otherwise the Abspielen
            // resource.
            if (playerOne.IsPlaying)
            {
                playBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/button-pause.png");
                buttonPause.Icon = pauseIcon;
                buttonPause.Tooltip = "Pause";
            }
            else
            {
                playBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/button-play.png");
                buttonPause.Icon = playIcon;
                buttonPause.Tooltip = Properties.Resources.Abspielen;
            }

            // The hover variant of the light bulb serves as the "on" image when ishuffle is set.
            // The tooltip pair matches lightBox_MouseLeave.
            if (!Properties.Settings.Default.ishuffle)
            {
                lightBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/light-bulb.png");
                toolTip1.SetToolTip(lightBox, Properties.Resources._An_Intelligenter_Shuffle_Kein);
            }
            else
            {
                lightBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/light-bulb.hover.png");
                toolTip1.SetToolTip(lightBox, Properties.Resources._Aus_Intelligenter_Shuffle_Kei);
            }

            // lightBox is visible only while shuffle is on, so the ishuffle toggle can be reached
            // only in shuffle mode.
            if (Properties.Settings.Default.shuffle)
            {
                shuffleBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/button-shuffle.hover.png");
                toolTip1.SetToolTip(shuffleBox, Properties.Resources._An_Shuffle_Spielt_die_Lieder_);
                lightBox.Visible = true;
            }
            else
            {
                shuffleBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + Properties.Settings.Default.Theme + "/button-shuffle.png");
                toolTip1.SetToolTip(shuffleBox, Properties.Resources._Aus_Shuffle_Spielt_die_Lieder);
                lightBox.Visible = false;
            }

            nextBox.Image = Image.FromFile(Application.StartupPath + "/themes/"+s+"/button-end.png");
            
            
            saveBox.Image = Image.FromFile(Application.StartupPath + "/themes/"+s+"/floppy-disk.png");
            
            // The muted speaker is shown when mute is set or the saved volume is 0. For example,
            // volume 0 with mute false still shows speaker-mute.png.
            if (Properties.Settings.Default.mute || Properties.Settings.Default.volume==0)
            {
                muteBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + s + "/speaker-mute.png");
            }
            else
            {
                muteBox.Image = Image.FromFile(Application.StartupPath + "/themes/" + s + "/speaker.png");
            }
            

            // The taskbar-style button icons and the form icon use backslash paths from the saved
            // Theme. The music.ico path here is the same string the association checks below
            // compare against.
            this.buttonNext.Icon = new Icon(Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\button-end.ico");
            this.buttonPrevious.Icon = new Icon(Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\button-begin.ico");
            this.Icon = new Icon(Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\music.ico");

            // Each known theme name sets the header colour, form background, slider colours and
            // the heart and mute sizes. Any other name matches no branch and leaves the previous
            // colours and sizes in place.
            if (s == "red")
            {
                pictureBox1.BackColor = System.Drawing.Color.Maroon;
                this.BackColor = Color.WhiteSmoke;
                
                mediaSlider1.TrackBorderColor = System.Drawing.Color.Crimson;
                mediaSlider1.TrackProgressColor = System.Drawing.Color.Firebrick;
                mediaSlider1.ButtonAccentColor = Color.WhiteSmoke;
                mediaSlider1.ButtonColor = Color.WhiteSmoke;
                mediaSlider1.ButtonBorderColor = Color.Red;
                heartBox.Size = new Size(54, 54);
                // heartBox is placed relative to the form height: a 600-pixel-high form puts its
                // top at 600 - 99 = 501.
                heartBox.Location = new Point(66, this.Size.Height - 99);
                muteBox.Size = new Size(57, 52);
            }
            else if (s == "blue")
            {
                pictureBox1.BackColor = System.Drawing.Color.DeepSkyBlue;
                this.BackColor = Color.AliceBlue;
                
                mediaSlider1.TrackBorderColor = System.Drawing.Color.DodgerBlue;
                mediaSlider1.TrackProgressColor = System.Drawing.Color.DeepSkyBlue;
                mediaSlider1.ButtonAccentColor = Color.WhiteSmoke;
                mediaSlider1.ButtonColor = Color.WhiteSmoke;
                mediaSlider1.ButtonBorderColor = Color.SteelBlue;
                heartBox.Size = new Size(54, 54);
                heartBox.Location = new Point(66, this.Size.Height - 99);
                muteBox.Size = new Size(57, 52);
            }

            else if (s == "yellow")
            {
                pictureBox1.BackColor = Color.Black;
                this.BackColor = Color.White;
                
                mediaSlider1.TrackBorderColor = System.Drawing.Color.Goldenrod;
                mediaSlider1.TrackProgressColor = System.Drawing.Color.Gold;
                mediaSlider1.ButtonAccentColor = Color.WhiteSmoke;
                mediaSlider1.ButtonColor = Color.WhiteSmoke;
                mediaSlider1.ButtonBorderColor = Color.Orange;
                heartBox.Size = new Size(54, 54);
                heartBox.Location = new Point(66, this.Size.Height - 99);
                muteBox.Size = new Size(57, 52);
            }
            else if (s == "green")
            {
                

                pictureBox1.BackColor = Color.DarkGreen;
                this.BackColor = Color.Honeydew;



                mediaSlider1.TrackBorderColor = System.Drawing.Color.SeaGreen;
                mediaSlider1.TrackProgressColor = System.Drawing.Color.LimeGreen;
                mediaSlider1.ButtonAccentColor = Color.WhiteSmoke;
                mediaSlider1.ButtonColor = Color.WhiteSmoke;
                mediaSlider1.ButtonBorderColor = Color.DarkGreen;
                heartBox.Size = new Size(54, 54);
                heartBox.Location = new Point(66, this.Size.Height - 99);
                muteBox.Size = new Size(57, 52);
            }
            else if (s == "black")
            {
                pictureBox1.BackColor = Color.Black;
                this.BackColor = Color.White;
                
                mediaSlider1.TrackBorderColor = System.Drawing.Color.Black;
                mediaSlider1.TrackProgressColor = System.Drawing.Color.Black;
                mediaSlider1.ButtonAccentColor = Color.WhiteSmoke;
                mediaSlider1.ButtonColor = Color.WhiteSmoke;
                mediaSlider1.ButtonBorderColor = Color.Black;

                heartBox.Size = new Size(54, 50);
                // The black theme uses a shorter heart, so it sits lower: at height 600 the top is
                // 600 - 94 = 506 with height 50, ending at 556 rather than 555.
                heartBox.Location = new Point(66, this.Size.Height - 94);
                muteBox.Size = new Size(50, 50);
            }
            // The slider stretches to the form width minus 100 and sits 121 pixels above the
            // bottom. For an 800x600 form it is 700 wide at x 10, y 479.
            this.mediaSlider1.Size = new Size(this.Size.Width - 100, this.mediaSlider1.Size.Height);
            this.mediaSlider1.Location = new Point(10, this.Size.Height - 121);
            // The slider's background is copied after the theme branch so it takes on the form
            // colour that was just set.
            this.mediaSlider1.BackColor = this.BackColor;
            if(specialCover.Visible)
            {
                // The special cover is redrawn only while it is visible, using the text of
                // sub-item 5 of activeItem's item. That requires activeItem to be set and the item
                // to have at least six sub-items.
                setCover(activeItem.Item.SubItems[5].Text);
                coverMode(true);
            }

            // TaskDialog

            td = new TaskDialog();
            // td is rebuilt on every ApplyTheme call and holds three command links. Allow
            // elevation runs startAsAdmin_Click, "not this time" runs button2_Click, and disabling
            // the dynamic icon runs button3_Click.
            td.InstructionText = Properties.Resources.Das_dynamische_Ändern_des_Icon;
            td.Icon = TaskDialogStandardIcon.Information;
            td.Caption = Properties.Resources.Höhere_Rechte_erforderlich;
            td.StandardButtons = TaskDialogStandardButtons.Cancel;
            TaskDialogCommandLink allowAdminLink = new TaskDialogCommandLink("allowAdminButton", Properties.Resources.Erlaube_Administrator_Rechte, Properties.Resources.Das_Programm_benötigt_Administ);
            TaskDialogCommandLink notThisTimeLink = new TaskDialogCommandLink("disallowAdminButton", Properties.Resources.Erlaube_Administrator_Rechte_e, Properties.Resources.Das_Programm_soll_dieses_mal_n);
            TaskDialogCommandLink disableDynIconLink = new TaskDialogCommandLink("disableAdminButton", Properties.Resources.Deaktiviere_das_dynamische_Änd, Properties.Resources.Deaktiviere_das_dynamische_Änd0);
            // Click Event
            allowAdminLink.Click += startAsAdmin_Click;
            // Shows the shield icon on the link that leads to an elevated restart.
            allowAdminLink.UseElevationIcon = true;
            notThisTimeLink.Click += button2_Click;
            disableDynIconLink.Click += button3_Click;

            // The links are added only after their Click handlers are attached, so each link is
            // fully wired before td can be shown.
            td.Controls.Add(allowAdminLink);
            td.Controls.Add(notThisTimeLink);
            td.Controls.Add(disableDynIconLink);

            // The same check runs for .m3u, .xspf, .mp3 and .flac. If an extension is not
            // registered, its menu check is left as it was. If it is registered to another ProgID,
            // the check is cleared.
            // The dialog is about the shared ProgID, so it is shown at most once here.
            bool asked = false;
            // FileAssociationInfo reads the extension's registration. A ProgID equal to the
            // player's string checks the menu item and leads to the icon comparison.
            FileAssociationInfo fai = new FileAssociationInfo(".m3u");
            if (fai.Exists)
            {
                if (fai.ProgID == "REAL Shuffle Player")
                {
                    this.öffnePlaylistm3uMitREALShufflePlayerToolStripMenuItem.Checked = true;
                    ProgramAssociationInfo pai = new ProgramAssociationInfo("REAL Shuffle Player");
                    // The registered program's DefaultIcon is compared with the current theme's
                    // music.ico. When they differ and dynIcon is on, an elevated process writes
                    // the new path, and an unelevated one asks through td.
                    if (pai.Exists && pai.DefaultIcon.Path != System.Windows.Forms.Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\music.ico")
                    {
                        if (Properties.Settings.Default.dynIcon)
                        {
                            if (!IsElevated())
                            {
                                // focus is cleared while td is shown and set back afterwards.
                                // Because TaskDialog.Show blocks until the dialog closes, focus
                                // stays false for as long as the dialog is open.
                                this.focus = false;
                                if (!asked)
                                    td.Show();
                                // asked is set after the first prompt, so a second mismatching
                                // extension in the same call is skipped silently rather than shown
                                // again.
                                asked = true;
                                this.focus = true;
                            }
                            else
                            {
                                // Writing the icon path changes the shared ProgID's registration,
                                // which is why this write runs only when IsElevated() is true.
                                pai.DefaultIcon.Path = System.Windows.Forms.Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\music.ico";
                            }
                        }

                    }
                }
                else
                {
                    // An extension registered to a different ProgID clears its menu check, so the
                    // check reflects the current registration.
                    this.öffnePlaylistm3uMitREALShufflePlayerToolStripMenuItem.Checked = false;
                }
            }
            // The same check as for .m3u, applied to .xspf and its own menu item. It shares asked,
            // so an earlier prompt suppresses this one.
            FileAssociationInfo fai2 = new FileAssociationInfo(".xspf");
            if (fai2.Exists)
            {
                if (fai2.ProgID == "REAL Shuffle Player")
                {
                    this.öffnePlaylistxspfMitREALShufflePlayerToolStripMenuItem.Checked = true;
                    ProgramAssociationInfo pai = new ProgramAssociationInfo("REAL Shuffle Player");
                    if (pai.Exists && pai.DefaultIcon.Path != System.Windows.Forms.Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\music.ico" )
                    {
                        if(Properties.Settings.Default.dynIcon)
                        {
                            if (!IsElevated())
                            {
                                this.focus = false;
                                if (!asked)
                                    td.Show();
                                asked = true;
                                this.focus = true;
                            }
                            else
                            {
                                pai.DefaultIcon.Path = System.Windows.Forms.Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\music.ico";
                            }
                        }

                    }
                }
                else
                {
                    this.öffnePlaylistxspfMitREALShufflePlayerToolStripMenuItem.Checked = false;
                }
            }
            // The same check for .mp3. If .m3u or .xspf already set the icon path while elevated,
            // the comparison here finds a match and does nothing.
            FileAssociationInfo fai3 = new FileAssociationInfo(".mp3");
            if (fai3.Exists)
            {
                if (fai3.ProgID == "REAL Shuffle Player")
                {
                    this.öffneAudiomp3MitREALShufflePlayerToolStripMenuItem.Checked = true;
                    ProgramAssociationInfo pai = new ProgramAssociationInfo("REAL Shuffle Player");
                    if (pai.Exists && pai.DefaultIcon.Path != System.Windows.Forms.Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\music.ico")
                    {
                        if (Properties.Settings.Default.dynIcon)
                        {
                            if (!IsElevated())
                            {
                                this.focus = false;
                                if (!asked)
                                    td.Show();
                                asked = true;
                                this.focus = true;
                            }
                            else
                            {
                                pai.DefaultIcon.Path = System.Windows.Forms.Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\music.ico";
                            }
                        }

                    }
                }
                else
                {
                    this.öffneAudiomp3MitREALShufflePlayerToolStripMenuItem.Checked = false;
                }
            }

            // The same check for .flac, the last of the four extensions.
            FileAssociationInfo fai4 = new FileAssociationInfo(".flac");
            if (fai4.Exists)
            {
                if (fai4.ProgID == "REAL Shuffle Player")
                {
                    this.öffneAudioflacMitREALShufflePlayerToolStripMenuItem.Checked = true;
                    ProgramAssociationInfo pai = new ProgramAssociationInfo("REAL Shuffle Player");
                    if (pai.Exists && pai.DefaultIcon.Path != System.Windows.Forms.Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\music.ico")
                    {
                        if (Properties.Settings.Default.dynIcon)
                        {
                            if (!IsElevated())
                            {
                                this.focus = false;
                                if (!asked)
                                    td.Show();
                                asked = true;
                                this.focus = true;
                            }
                            else
                            {
                                pai.DefaultIcon.Path = System.Windows.Forms.Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\music.ico";
                            }
                        }

                    }
                }
                else
                {
                    this.öffneAudioflacMitREALShufflePlayerToolStripMenuItem.Checked = false;
                }
            }


            // The menu check simply mirrors the dynIcon setting on each theme application.
            if(Properties.Settings.Default.dynIcon)
            {
                this.iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem.Checked = true;
            }
            else
            {
                this.iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem.Checked = false;
            }

        }

        /// <summary>
        /// Fonts are applied in three tiers: the saved name and size, then "Segoe UI", then
        /// "Microsoft Sans Serif". Each fallback saves its family name, so later loads start with
        /// the font that worked. The combo box always uses a fixed 9.6-point size.
        /// </summary>
        private void loadfont()
        {
            try
            {
                listBox1.Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize);
                // FontItems on the first list is set in addition to Font, with the same family and
                // size.
                this.listBox1.FontItems = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize);
                listBox2.Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize);
                listBox3.Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize);
                comboBox1.Font = new Font(Properties.Settings.Default.fontname, 9.6f);
            }
            catch (Exception)
            {
                try
                {
                    // The fallback name is saved before the controls are updated, so the setting
                    // changes even if a later line in this tier throws.
                    Properties.Settings.Default.fontname = "Segoe UI";
                    Properties.Settings.Default.Save();
                    listBox1.Font = new Font("Segoe UI", Properties.Settings.Default.fontsize);
                    this.listBox1.FontItems = new Font("Segoe UI", Properties.Settings.Default.fontsize);
                    listBox2.Font = new Font("Segoe UI", Properties.Settings.Default.fontsize);
                    listBox3.Font = new Font("Segoe UI", Properties.Settings.Default.fontsize);
                    comboBox1.Font = new Font("Segoe UI", 9.6f);
                }
                catch (Exception)
                {
                    // The last tier has no catch, so an exception here leaves loadfont.
                    Properties.Settings.Default.fontname = "Microsoft Sans Serif";
                    Properties.Settings.Default.Save();
                    listBox1.Font = new Font("Microsoft Sans Serif", Properties.Settings.Default.fontsize);
                    this.listBox1.FontItems = new Font("Microsoft Sans Serif", Properties.Settings.Default.fontsize);
                    listBox2.Font = new Font("Microsoft Sans Serif", Properties.Settings.Default.fontsize);
                    listBox3.Font = new Font("Microsoft Sans Serif", Properties.Settings.Default.fontsize);
                    comboBox1.Font = new Font("Microsoft Sans Serif", 9.6f);
                }
                
            }
        }

        private void schriftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Name and size are stored and saved one after the other, and then loadfont reads both
            // back from settings rather than using fontDialog1.Font directly.
            DialogResult result = fontDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                Properties.Settings.Default.fontname = fontDialog1.Font.Name;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.fontsize = fontDialog1.Font.Size;
                Properties.Settings.Default.Save();
                loadfont();
            }
        }

        private void backcolorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The colour dialog reopens after every OK, so the user can try several colours. Each
            // one is saved and the active item is redrawn through updateHighlight(false). Cancel
            // ends the loop and keeps the last colour saved.
            bool success = true;
            while (success)
            {
                ColorDialog colord = new ColorDialog();
                colord.Color = Properties.Settings.Default.highlightBackColor;
                DialogResult result = colord.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Properties.Settings.Default.highlightBackColor = colord.Color;
                    Properties.Settings.Default.Save();
                    // This runs on every accepted colour, so activeItem must be set before the
                    // menu is used.
                    this.activeItem.updateHighlight(false);
                }
                else
                {
                    success = false;
                }
            }
        }

        private void foreColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same loop as the background colour, applied to the highlight text colour.
            bool success = true;
            while (success)
            {
                ColorDialog colord = new ColorDialog();
                colord.Color = Properties.Settings.Default.highlightForeColor;
                DialogResult result = colord.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Properties.Settings.Default.highlightForeColor = colord.Color;
                    Properties.Settings.Default.Save();
                    this.activeItem.updateHighlight(false);
                }
                else
                {
                    success = false;
                }
            }
        }

        private void hervorhebungDesAbgespiltenLiedesToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            // The colour swatches are rebuilt on hover so the menu always shows the saved
            // highlight colours. The bold item's check is synced at the same time.
            this.schriftfarbeToolStripMenuItem.Image = solidImageFromRGB(Properties.Settings.Default.highlightForeColor.R, 
                Properties.Settings.Default.highlightForeColor.G, 
                Properties.Settings.Default.highlightForeColor.B);

            this.hintergrundfarbeToolStripMenuItem.Image = solidImageFromRGB(Properties.Settings.Default.highlightBackColor.R,
                Properties.Settings.Default.highlightBackColor.G, 
                Properties.Settings.Default.highlightBackColor.B);

            this.dickToolStripMenuItem.Checked = Properties.Settings.Default.highlightBold;
        }

        /// <summary>
        /// Returns a new 32x32 bitmap filled with one opaque colour, and the caller owns it. The
        /// values must each lie in 0 to 255 or Color.FromArgb throws ArgumentException; the callers
        /// here pass Color byte components, which are always in range.
        /// </summary>
        private Image solidImageFromRGB(int red, int green, int blue)
        {
            // Ausgabebild erzeugen
            Bitmap myImg = new Bitmap(32, 32);

            // Ausgabebild editieren
            using (Graphics g = Graphics.FromImage(myImg))
            {
                // The brush and the Graphics are disposed by their using blocks before the bitmap
                // is returned, so only the bitmap stays alive.
                using (SolidBrush br = new SolidBrush(Color.FromArgb(red, green, blue)))
                {
                    g.FillRectangle(br, 0, 0, 32, 32);
                }
            }

            // Ergebnis zurückgeben
            return myImg;
        }

        private void farbschemaToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            // The theme menu entries get their preview images from embedded resources on each
            // hover, not from the themes folders.
            this.blueToolStripMenuItem.Image = REAL_Shuffle_Player.Properties.Resources.blueimge;
            this.yellowToolStripMenuItem.Image = REAL_Shuffle_Player.Properties.Resources.yellowimage;
            this.redToolStripMenuItem.Image = REAL_Shuffle_Player.Properties.Resources.redimage;
            this.greenToolStripMenuItem.Image = REAL_Shuffle_Player.Properties.Resources.greenimage;
            this.blackToolStripMenuItem.Image = REAL_Shuffle_Player.Properties.Resources.blackimage;
        }
    }
}
