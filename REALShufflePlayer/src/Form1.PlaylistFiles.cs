/*
 * Keeps the player's two list views in step with playlist files: the upper list (listBox1) holds
 * tracks still to play, and the lower list (listBox2) holds tracks already played. Paths come in
 * from other processes over XDMessaging channels, or by expanding folders and M3U, XSPF and RSP
 * playlists. New rows first carry a loading placeholder in every column except the path. A
 * BackgroundWorker then fills them from TagLib tags, first for the playing list and then, chained
 * from its completion handler, for the played list. Both lists are written to and read from
 * "(playing).rsp" and "(played).rsp" files through NetSerializer. The shared fields adder,
 * backgroundRSPFolder, receivedFile, tdp, refreshNow and createFolder link the steps, so call
 * order matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using ComponentOwl.BetterListView;
using REAL_Shuffle_Player.Properties;
using System.Linq;
using Declarations.Players;
using Implementation;
using Declarations.Media;
using XDMessaging;
using TagLib;
using MediaSlider;
using NetSerializer;
using System.Resources;
using Microsoft.WindowsAPICodePack.Taskbar;
using System.Drawing.Imaging;
using TextBox = System.Windows.Forms.TextBox;

namespace REAL_Shuffle_Player
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles the save-name dialog's close. The close is always cancelled and the dialog only
        /// hidden, so the same instance can be shown again. A blank or reserved name shows an error
        /// and reopens the dialog. The literal "Cancel" from GetName means the user backed out. Any
        /// other name is saved, selected and played.
        /// </summary>
        private void dialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting Cancel keeps the dialog object alive; without it the Show calls below would
            // act on a disposed form.
            e.Cancel = true;
            this.dialog.Hide();

            if (this.dialog.GetName() == string.Empty)
            {
                TaskDialog invalidNameDialog = new TaskDialog();
                invalidNameDialog.Caption = Resources.Ungültiger_Name;
                invalidNameDialog.InstructionText = Resources.Bitte_geben_Sie_einen_gültigen;
                invalidNameDialog.Text = Resources.Das_Programm_hat_Ihre_Playlist;
                // focus is turned off while the error box is up and set back to true only on the
                // paths that fall through to the end of the method.
                focus = false;
                invalidNameDialog.Show();
                this.dialog.Show();
                return;
            }

            //Checks if the name is reserved for the temporary playlist

            else if (this.dialog.GetName() == "Temporäre Playlist" || this.dialog.GetName() == "Temporary playlist")
            {
                TaskDialog invalidNameDialog = new TaskDialog();
                invalidNameDialog.Caption = Resources.Ungültiger_Name;
                invalidNameDialog.InstructionText = Resources.Bitte_geben_Sie_einen_gültigen;
                invalidNameDialog.Text = Resources.Das_Programm_hat_Ihre_Playlist;
                focus = false;
                invalidNameDialog.Show();
                this.dialog.Show();
                return;
            }

            //Check if cancel button is pressed

            else if (this.dialog.GetName() != "Cancel")
            {
                String playlistName = this.dialog.GetName();
                saveplaylists(playlistName);
                // When the save was started by closing the main window, the process exits right
                // after writing, so the combo box refresh and replay below never run in that case.
                if (this.closeAfterDialog)
                {
                    this.listChanged = false;
                    Environment.Exit(0);
                }
                else
                {
                    refreshComboBox();
                }

                this.listChanged = false;
                // The combo box is re-selected by the saved name, so its refreshed items must
                // already contain that name; IndexOf gives -1 when it is absent.
                this.comboBox1.SelectedIndex = this.comboBox1.Items.IndexOf(playlistName);
                this.play(true);
            }
            else
            {
                // Cancel drops a pending close, so a later close saves and asks again.
                this.closeAfterDialog = false;
            }

            //Focus on form1

            focus = true;
        }

        /// <summary>
        /// Writes the named playlist's two files under the playlists folder in appData. An empty
        /// name writes nothing, and the temporary playlist's names are never saved. The playing
        /// list is always rewritten with duplicates skipped. The played list is written when its
        /// file does not yet exist, and afterwards only while both ishuffle and shuffle are on.
        /// </summary>
        private void saveplaylists(String name)
        {
            if (name == "")
            {
                return;
            }

            if (name != "Temporäre Playlist" && name != "Temporary playlist")
            {
                //Save playlists in the playlists folder

                SerializeRSP(ConvertListViewToRSP(listBox1, false, true, true), appData + "\\REAL Shuffle Player\\playlists\\" + name + "(playing).rsp");
               
                //if the played-list don't exist than save update

                if (!System.IO.File.Exists(appData + "\\REAL Shuffle Player\\playlists\\" + name + "(played).rsp"))
                {
                    // For listBox2 the save flag has no effect in ConvertListViewToRSP, because
                    // its filtering applies only to the list named "listBox1"; this call and the
                    // one in the else branch write the same data.
                    SerializeRSP(ConvertListViewToRSP(listBox2, false, true, false), appData + "\\REAL Shuffle Player\\playlists\\" + name + "(played).rsp");
                }

                //If the list-file exists the playlists will only be saved when shuffle is enabled

                else
                {
                        if (Settings.Default.ishuffle && Settings.Default.shuffle)
                        {
                            SerializeRSP(ConvertListViewToRSP(listBox2, false, true, true), appData + "\\REAL Shuffle Player\\playlists\\" + name + "(played).rsp");
                        }
                }
            }
        }

        /// <summary>
        /// Same two-file save as saveplaylists, but for a folder playlist. The lists are converted
        /// with isFolder set, and the file names come from pathtosave(path) rather than a plain
        /// name.
        /// </summary>
        private void savePlayedForFolderSync(string path)
        {

            SerializeRSP(ConvertListViewToRSP(listBox1, true, true, true), appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(playing).rsp");

            if (!System.IO.File.Exists(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(played).rsp"))
            {
                SerializeRSP(ConvertListViewToRSP(listBox2, true, true, false), appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(played).rsp");
            }

            else
            {
                    if (Settings.Default.ishuffle && Settings.Default.shuffle)
                    {
                        SerializeRSP(ConvertListViewToRSP(listBox2, true, true, true), appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(path) + "(played).rsp");
                    }
            }

      
        }

        /// <summary>
        /// Adds paths from the third channel to the temporary playlist. If another playlist is
        /// shown, it first switches to index 0, which this file treats throughout as the temporary
        /// list.
        /// </summary>
        private void listener3_MessageReceived(object sender, XDMessageEventArgs e)
        {
            if (comboBox1.SelectedIndex != 0)
            {
                comboBox1.SelectedIndex = 0;
            }

            if (e.DataGram.Channel == "HIGchannel3")
            {
                // The extension joins the paths with "|", which no Windows path holds, so a path
                // with a comma arrives whole.
                char[] delimiterChars = { '|' };
                string[] results = e.DataGram.Message.Split(delimiterChars);

                foreach (string s in results)
                {
                    // ProcessFile puts audio rows into adder but adds RSP playlists directly to
                    // listBox1, so those rows end up before the audio rows added in the next step.
                    ProcessFile(new FileInfo(s));
                }

                this.listBox1.BeginUpdate();
                this.listBox1.Items.AddRange(this.adder);
                this.listBox1.EndUpdate();
                // adder is emptied after each batch so rows from this message are not added again
                // with the next one.
                this.adder.Clear();

                play(true);
                listChanged = true;
                // Starts the background tag reading that replaces the loading placeholders in the
                // rows just added.
                createFullCollection(true);
            }
        }

        /// <summary>
        /// Same as listener3_MessageReceived, but adds to whichever playlist is selected instead of
        /// switching to the temporary one first.
        /// </summary>
        private void listener_MessageReceived(object sender, XDMessageEventArgs e)
        {
            if (e.DataGram.Channel == "HIGchannel")
            {
                char[] delimiterChars = { '|' };
                string[] results = e.DataGram.Message.Split(delimiterChars);

                foreach (string s in results)
                {
                    ProcessFile(new FileInfo(s));
                }

                this.listBox1.BeginUpdate();
                this.listBox1.Items.AddRange(this.adder);
                this.listBox1.EndUpdate();
                this.adder.Clear();

                play(true);
                listChanged = true;
                createFullCollection(true);
            }
        }

        /// <summary>
        /// Handles a single path from the second channel. The path must name an existing file; a
        /// folder fails FileInfo.Exists and is ignored, as is a path ending in ".exe". With the
        /// temporary list selected, the file is added at once and the window is brought forward.
        /// Otherwise a task dialog asks for the target list, and the work continues in its click
        /// handlers.
        /// </summary>
        private void listener2_MessageReceived(object sender, XDMessageEventArgs e)
        {
            bool cont = true;

            if (e.DataGram.Channel == "HIGchannel2")
            {
                receivedFile = new FileInfo("C:\\Lakkdhhf\\uousudf\\hsidfzs.deol");
                // A message that is not a valid path makes the FileInfo constructor throw; cont
                // then stays false and the message is dropped.
                try
                {
                    receivedFile = new FileInfo(e.DataGram.Message);
                }
                catch (Exception)
                {
                    cont = false;
                }


                if (cont)
                {
                    if (receivedFile.Exists && receivedFile.Extension != ".exe")
                    {
                        if (comboBox1.SelectedIndex != 0)
                        {
                            tdp = new TaskDialog();
                            tdp.InstructionText = Resources.WohinSollIhrLiedHinzugefügtWerden;
                            tdp.Text = "";
                            tdp.Caption = "REAL Shuffle Player";

                            // If the temporary playlist is not selected, the user chooses the
                            // target. The links lead to button8_Click (current list) and
                            // button88_Click (temporary list), which both read receivedFile.
                            TaskDialogCommandLink cl1 = new TaskDialogCommandLink("hier", Resources.Aktuelle_Playlist, Resources.Ihr_Track_wird_zur_aktuellen_P);
                            TaskDialogCommandLink cl2 = new TaskDialogCommandLink("temp", Resources.Temporäre_Playlist, Resources.Ihr_Track_wird_zur_temporären_);
                            cl1.Click += new EventHandler(this.button8_Click);
                            cl2.Click += new EventHandler(this.button88_Click);
                            tdp.Controls.Add(cl1);
                            tdp.Controls.Add(cl2);
                            tdp.StandardButtons = TaskDialogStandardButtons.Cancel;
                            focus = false;

                            // tdp and receivedFile stay in fields because the dialog returns at
                            // once; button8_Click or button88_Click later closes tdp and processes
                            // receivedFile.
                            tdp.Show();
                            return;
                        }
                        else
                        {
                            ProcessFile(receivedFile);

                            this.listBox1.BeginUpdate();
                            this.listBox1.Items.AddRange(this.adder);
                            this.listBox1.EndUpdate();
                            this.adder.Clear();

                            // Restores the window only if it is minimized, then brings it to the
                            // foreground so the user sees the added track.
                            if (NativeMethods.IsIconic(Handle))
                            {
                                NativeMethods.ShowWindowAsync(Handle, SW_RESTORE);
                            }

                            play(true);
                            NativeMethods.SetForegroundWindow(Handle);
                            listChanged = true;
                            createFullCollection(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Command link for the temporary list. It selects index 0 before processing the file, so
        /// the new row is added while the temporary list is selected.
        /// </summary>
        private void button88_Click(object sender, EventArgs e)
        {
            tdp.Close();
            focus = true;
            comboBox1.SelectedIndex = 0;
            ProcessFile(receivedFile);

            this.listBox1.BeginUpdate();
            this.listBox1.Items.AddRange(this.adder);
            this.listBox1.EndUpdate();
            this.adder.Clear();

            if (NativeMethods.IsIconic(Handle))
            {
                NativeMethods.ShowWindowAsync(Handle, SW_RESTORE);
            }
            NativeMethods.SetForegroundWindow(Handle);
            listChanged = true;
            play(true);
            createFullCollection(true);
        }

        /// <summary>
        /// Command link for the current playlist. It leaves the combo box as it is and adds the
        /// stored file to listBox1.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            tdp.Close();
            focus = true;
            ProcessFile(receivedFile);

            this.listBox1.BeginUpdate();
            this.listBox1.Items.AddRange(this.adder);
            this.listBox1.EndUpdate();
            this.adder.Clear();

            if (NativeMethods.IsIconic(Handle))
            {
                NativeMethods.ShowWindowAsync(Handle, SW_RESTORE);
            }
            play(true);
            NativeMethods.SetForegroundWindow(Handle);
            listChanged = true;
            createFullCollection(true);
        }

        /// <summary>
        /// Starts a background tag refresh of the playing list (true) or the played list (false).
        /// While refreshNow is set, the run is postponed, and createFolder=false records that the
        /// deferred run in Form1_Deactivate is a non-folder one.
        /// </summary>
        private void createFullCollection(bool playingList)
        {
            if (!refreshNow)
            {
                WorkerInitialize(playingList, null, false);
            }
            else
            {
                createFolder = false;
            }
        }

        /// <summary>
        /// Takes a snapshot of the chosen list view, without skipping duplicates or filtering
        /// played tracks, and hands it to the worker. It pumps window messages until the worker is
        /// idle, because RunWorkerAsync throws while a run is still in progress.
        /// </summary>
        private void WorkerInitialize(bool playingList, string path, bool folder)
        {
            REALShufflePlayerSongList rsp;

            if (playingList)
            {
                rsp = ConvertListViewToRSP(listBox1, folder, false, false);
            }
            else
            {
                rsp = ConvertListViewToRSP(listBox2, folder, false, false);
            }

            rsp.playingList = playingList;
            rsp.folderPath = path;

            while (backgroundWorker1.IsBusy)
            {
                Application.DoEvents();
            }
            backgroundWorker1.RunWorkerAsync(rsp);
        }

        /// <summary>
        /// Folder variant of createFullCollection. When postponed, it stores the folder path and
        /// sets createFolder so the deferred run rescans that folder.
        /// </summary>
        private void createFullFolderCollection(bool playingList, string path)
        {
            if (!refreshNow)
            {
                WorkerInitialize(playingList, path, true);
            }
            else
            {
                refreshNowPath = path;
                createFolder = true;
            }
        }

        /// <summary>
        /// Runs the refresh postponed by createFullCollection or createFullFolderCollection once
        /// the window loses activation. The deferred run always targets the playing list; the
        /// played list follows from the completion handler.
        /// </summary>
        private void Form1_Deactivate(object sender, EventArgs e)
        {
            if (refreshNow)
            {
                refreshNow = false;
                WorkerInitialize(true, refreshNowPath, createFolder);
            }
        }

        /// <summary>
        /// Worker body, running off the UI thread. For a folder playlist's playing list, it first
        /// rescans the folder into backgroundRSPFolder and carries the snapshot's flags, last path
        /// and position over to that list. It then drops tracks already present in listBox2 and
        /// reads tags for every row still marked as loading. The updated list is returned as the
        /// result.
        /// </summary>
        private void backgroundWorker1_DoWork_1(object sender, DoWorkEventArgs e)
        {
            REALShufflePlayerSongList rsp = (REALShufflePlayerSongList)e.Argument;

            if (rsp.isFolderPlaylist && rsp.playingList)
            {
                FileInfo fi = new FileInfo(rsp.folderPath);
                ProcessBackgroundFile(fi);
                bool isFolderPlaylist = rsp.isFolderPlaylist;
                bool playingList = rsp.playingList;
                string folderPath = rsp.folderPath;
                string lastPath = rsp.lastPath;
                float lastFloat = rsp.lastFloat;

                rsp.Clear();
                // From here rsp is the shared backgroundRSPFolder, which RunWorkerCompleted clears
                // after use so the next scan starts empty.
                rsp = this.backgroundRSPFolder;

                rsp.playingList = playingList;
                rsp.isFolderPlaylist = isFolderPlaylist;
                rsp.folderPath = folderPath;
                rsp.lastPath = lastPath;
                rsp.lastFloat = lastFloat;
            }

            TagLib.File file = null;
            bool keepTrack = true;
            // Rows to drop are collected and removed after the loop, so the list is not changed
            // while it is being enumerated.
            List<REALShufflePlayerSong> remList = new List<REALShufflePlayerSong>();

            foreach (REALShufflePlayerSong song in rsp)
            {
                keepTrack = true;
                if (rsp.isFolderPlaylist && rsp.playingList) //Tracks of the folder that were already played are removed
                {
                    if (listBox2.FindItemWithText(song.path, findSettings) != null)
                    {
                        remList.Add(song);
                        keepTrack = false;
                    }
                }

                // Only rows still carrying the loading placeholder are read, so rows whose tags
                // were already read keep their text without reopening the file.
                if (keepTrack && song.title == Resources.Lädt) // Lädt stands for Loading
                {
                    try
                    {
                        file = TagLib.File.Create(song.path);
                        string title = file.Tag.Title;
                        string artist = file.Tag.JoinedPerformers;
                        string album = file.Tag.Album;

                        if (title == "")
                        {
                            song.title = new FileInfo(song.path).Name;
                        }
                        else if (title == null)
                        {
                            song.title = new FileInfo(song.path).Name;
                        }
                        else
                        {
                            song.title = title;
                        }

                        if (artist == "")
                        {
                            song.artist = Resources.Unbekannt; //Unbekannt stands for unknown
                        }
                        else if (artist == null)
                        {
                            song.artist = Resources.Unbekannt;
                        }
                        else
                        {
                            song.artist = artist;
                        }

                        // Duration is formatted as minutes and seconds; for example, 185 seconds
                        // gives "03:05".
                        song.duration = file.Properties.Duration.ToString(@"mm\:ss");

                        if (album == "")
                        {
                            song.album = Resources.Unbekannt;
                        }
                        else if (album == null)
                        {
                            song.album = Resources.Unbekannt;
                        }
                        else
                        {
                            song.album = album;
                        }

                        song.bitrate = file.Properties.AudioBitrate.ToString();
                    }
                    catch (Exception)
                    {
                        // If the file cannot be opened or parsed, the row keeps its file name as
                        // title, gets unknown artist and album, "00:00" and bitrate "0", and is no
                        // longer marked as loading.
                        song.title = Path.GetFileName(song.path);
                        song.artist = Resources.Unbekannt;
                        song.duration = "00:00";
                        song.album = Resources.Unbekannt;
                        song.bitrate = "0";
                    }
                }
            }

            foreach (REALShufflePlayerSong song in remList)
            {
                rsp.Remove(song);
            }

            e.Result = rsp;
        }

        /// <summary>
        /// Applies a finished worker run on the UI thread. It remembers the current track's path,
        /// position and playing state, replaces the target list's rows with the worker's result,
        /// then restores that track or starts playback. A finished playing-list run chains the
        /// played-list run, and a finished played-list run ends the chain.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            REALShufflePlayerSongList rsp = (REALShufflePlayerSongList)e.Result;
            setformtitle();
            // Default state with an empty path. The next line throws when no track is active, so
            // this default remains and later leads to play(true) instead of restoreState.
            restore rs = new restore("", 0f, true);
            try
            {
                rs = new restore(activeItem.Item.SubItems[5].Text, playerOne.Position, playerOne.IsPlaying);
            }
            catch (Exception)
            {

            }

            if (rsp.playingList)
            {
                listBox1.Items.Clear();
                AddRSPToListView(rsp, listBox1, false);
                // Cleared here, after its rows have been copied into listBox1, because DoWork
                // returns this same shared list for folder playlists.
                backgroundRSPFolder.Clear();
                if (rsp.isFolderPlaylist)
                {
                    // The played list is refreshed only after the playing list, which keeps the
                    // two worker runs in sequence instead of both waiting on WorkerInitialize.
                    createFullFolderCollection(false, rsp.folderPath);
                }
                else
                {
                    createFullCollection(false);
                }
            }
            else
            {
                listBox2.Items.Clear();
                AddRSPToListView(rsp, listBox2, false);
            }

        try {
                // If restoring the highlight or the track throws, playback starts fresh instead.
                activeItem.updateHighlight(false);
                if (rs.Path != "")
                {
                    restoreState(rs, false, false);
                }
                else
                {
                    play(true);
                }
        } catch (Exception)
            {
                play(true);
            }
        }

        /// <summary>
        /// Turns a playlist entry into a full path against referencePath. It does this by changing
        /// the process's current directory, which stays changed after the call. An already absolute
        /// entry comes back as a normalized path. Any failure returns the text "error".
        /// </summary>
        public static string ResolveRelativePath(string referencePath, string relativePath)
        {
            //Extend relative path to full path

            try
            {
                System.IO.Directory.SetCurrentDirectory(referencePath);
                return System.IO.Path.GetFullPath(relativePath);
            }
            catch (Exception)
            {
                return "error";
            }
        }

        /// <summary>
        /// Returns the whole file as UTF-8 text, or an empty string when the file does not exist.
        /// </summary>
        public string ReadFile(string sFilename)
        {
            string content = "";
            if (System.IO.File.Exists(sFilename))
            {
                var reader = new StreamReader(sFilename, System.Text.Encoding.UTF8);

                content = reader.ReadToEnd();

                focus = true;
                reader.Close();

            }
            return content;
        }

        /// <summary>
        /// Splits the text into non-empty lines, drops every line that contains Token, and joins
        /// the rest with a trailing newline after each line.
        /// </summary>
        private void RemoveLinesContainingToken(TextBox tb, string Token)
        {
            List<String> lines = tb.Text.Split(new[] { System.Environment.NewLine },
                                     StringSplitOptions.RemoveEmptyEntries).ToList();

            lines.RemoveAll(l => (l.Contains(Token)));

            string newText = string.Empty;

            lines.ForEach(l => newText += l + System.Environment.NewLine);

            this.textBox1.Text = newText;
        }

        /// <summary>
        /// Walks a folder depth first, handling subfolders before the folder's own files, and
        /// passes every file to ProcessFile. Only subfolders are filtered. A subfolder is skipped
        /// when its full path contains any listed text, matched case-sensitively, so
        /// "D:\Music\System of a Down" is skipped too.
        /// </summary>
        public void ProcessFolder(DirectoryInfo dirInfo)
        {
            if (dirInfo.Exists)
            {
                foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
                {
                    if (!subDir.FullName.Contains("Recycle.Bin") && !subDir.FullName.Contains("RECYCLE.BIN") && !subDir.FullName.Contains("found.000") && !subDir.FullName.Contains("Cache") && !subDir.FullName.Contains("System") && !subDir.FullName.Contains("system") && !subDir.FullName.Contains("Windows") && !subDir.FullName.Contains("Recovery"))
                    {
                        ProcessFolder(subDir);
                    }
                }

                foreach (FileInfo fi in dirInfo.GetFiles())
                {
                    ProcessFile(fi);
                }
            }
        }

        /// <summary>
        /// Routes one path to its handler. An existing directory is scanned recursively. An
        /// existing .m3u or .xspf file is expanded entry by entry, and an existing .rsp file is
        /// added straight into listBox1. An existing audio file whose extension exactly matches an
        /// entry of supportedAudio becomes a placeholder row in adder. Anything else is ignored.
        /// </summary>
        public void ProcessFile(FileInfo fi)
        {
            // The path is also checked as a directory because FileInfo.Exists is false for
            // folders.
            DirectoryInfo fo = new DirectoryInfo(fi.FullName);
            if (fo.Exists)
            {
                ProcessFolder(fo);
            }
            else
            {
                if (fi.Exists)
                {
                    if (fi.Extension == ".m3u")
                    {
                        AddM3UPlaylist(fi.FullName, listBox1);
                    }
                    else if (fi.Extension == ".xspf")
                    {
                        AddXSPFPlaylist(fi.FullName);
                    }
                    else if (fi.Extension == ".rsp")
                    {
                        AddRSP(fi.FullName, listBox1, false);
                    }
                    else
                    {
                        foreach (string s in supportedAudio)
                        {
                            if (fi.Extension == s)
                            {
                                // The row is only queued in adder; callers must add adder to
                                // listBox1 and then clear it.
                                this.adder.Add(this.generateListViewItem(@fi.FullName));
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Background-thread counterpart of ProcessFolder with the same folder filter, feeding
        /// ProcessBackgroundFile.
        /// </summary>
        public void ProcessBackgroundFolder(DirectoryInfo dirInfo)
        {
            if (dirInfo.Exists)
            {
                foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
                {
                    if (!subDir.FullName.Contains("Recycle.Bin") && !subDir.FullName.Contains("RECYCLE.BIN") && !subDir.FullName.Contains("found.000") && !subDir.FullName.Contains("Cache") && !subDir.FullName.Contains("System") && !subDir.FullName.Contains("system") && !subDir.FullName.Contains("Windows") && !subDir.FullName.Contains("Recovery"))
                    {
                        ProcessBackgroundFolder(subDir);
                    }
                }

                foreach (FileInfo fi in dirInfo.GetFiles())
                {
                    ProcessBackgroundFile(fi);
                }
            }
        }

        /// <summary>
        /// Background counterpart of ProcessFile. It handles folders and supported audio files
        /// only, and adds each as a loading-placeholder song to backgroundRSPFolder without
        /// skipping duplicates. Playlist files are not expanded here.
        /// </summary>
        public void ProcessBackgroundFile(FileInfo fi)
        {
            DirectoryInfo fo = new DirectoryInfo(fi.FullName);
            if (fo.Exists)
            {
                ProcessBackgroundFolder(fo);
            }
            else
            {
                if (fi.Exists)
                {
                    foreach (string s in supportedAudio)
                    {
                        if (fi.Extension == s)
                        {
                            REALShufflePlayerSong song = new REALShufflePlayerSong(Resources.Lädt, Resources.Lädt, Resources.Lädt, Resources.Lädt, Resources.Lädt, fi.FullName); // Lädt stands for Loading
                            backgroundRSPFolder.Add(song, false);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a row with the column order used throughout this file: title, artist, duration,
        /// album, bitrate, path. Columns 0 to 4 hold the loading text, which DoWork looks for to
        /// decide which rows need their tags read.
        /// </summary>
        private BetterListViewItem generateListViewItem(string path)
        {
            BetterListViewItem bli = new BetterListViewItem(Resources.Lädt);
            bli.SubItems.Add(Resources.Lädt);
            bli.SubItems.Add(Resources.Lädt);
            bli.SubItems.Add(Resources.Lädt);
            bli.SubItems.Add(Resources.Lädt);
            bli.SubItems.Add(path);

            return bli;
        }

        /// <summary>
        /// Uses textBox1 as a buffer for the file's text. Every line containing "#" is dropped,
        /// which removes M3U directives such as #EXTINF. Each remaining line is resolved against
        /// the playlist's folder and passed to ProcessFile, so entries may be audio files, folders
        /// or nested playlists.
        /// </summary>
        public void AddM3UPlaylist(string path, BetterListView lb)
        {
            this.textBox1.Text = ReadFile(@path);
            RemoveLinesContainingToken(this.textBox1, "#");

            foreach (string raw in this.textBox1.Lines)
            {
                string s = ResolveRelativePath(System.IO.Path.GetDirectoryName(path), @raw);
              
                    bool cont = true;

                    //check if track exists

                    FileInfo sfi = new FileInfo("C:\\Lakkdhhf\\uousudf\\hsidfzs.deol");
                    // A line that cannot form a path makes the FileInfo constructor throw; that
                    // entry is skipped.
                    try
                    {
                        sfi = new FileInfo(s);
                    }
                    catch (Exception)
                    {
                        cont = false;
                    }

                    if (cont)
                    {
                        ProcessFile(sfi);
                    }
            }
        }

        /// <summary>
        /// Reads XSPF location lines as plain text rather than parsing the XML. Each line is
        /// expected to be exactly three characters, then "&lt;location&gt;", then the path, then
        /// "&lt;/location&gt;" at the end. Removing 13 characters from the start and 11 (the
        /// closing tag) from the end leaves the path.
        /// </summary>
        public void AddXSPFPlaylist(string path)
        {
            this.textBox1.Text = ReadFile(@path);
            List<string> lines = this.textBox1.Text.Split(new[] { System.Environment.NewLine },
                                                     StringSplitOptions.RemoveEmptyEntries).ToList();

            foreach (string s in lines)
            {
                if (s.Contains("<location>"))
                {
                    if (s.Contains("file:///"))
                    {
                        string clean = s.Remove(0, 13);
                        clean = clean.Remove(clean.Length - 11, 11);
                        Uri uri = new Uri(clean);
                        ProcessFile(new FileInfo(uri.LocalPath));
                    }
                    else
                    {
                        string clean = s.Remove(0, 13);
                        clean = clean.Remove(clean.Length - 11, 11);
                        ProcessFile(new FileInfo(clean));
                    }
                }
            }
        }

        /// <summary>
        /// Appends the saved list to lb when the file exists; restore decides whether its saved
        /// track and position are restored afterwards.
        /// </summary>
        public void AddRSP(string path, BetterListView lb, bool restore)
        {
            if (System.IO.File.Exists(path))
            {
                AddRSPToListView(DeserializeRSP(path), lb, restore);
            }
        }

        /// <summary>
        /// Writes the list to path, replacing any existing file. If the first attempt throws for
        /// any reason, it creates the playlists folder and tries once more; a second failure
        /// propagates to the caller.
        /// </summary>
        private void SerializeRSP(REALShufflePlayerSongList rsplist, string path)
        {

            try
            {
                using (FileStream data = System.IO.File.Create(path))
                {
                    Serializer.Serialize(data, rsplist);
                    data.Close();
                }
            }
            catch (Exception)
            {
                Directory.CreateDirectory(appData + "\\REAL Shuffle Player\\playlists");
                using (FileStream data = System.IO.File.Create(path))
                {
                    Serializer.Serialize(data, rsplist);
                    data.Close();
                }
            }
        }

        /// <summary>
        /// Missing files give an empty non-folder list with no last path and position 0, so callers
        /// can treat "never saved" like an empty list.
        /// </summary>
        private REALShufflePlayerSongList DeserializeRSP(string path)
        {
            REALShufflePlayerSongList rspList = new REALShufflePlayerSongList(false, null, 0);

            if (System.IO.File.Exists(path))
            {
                using (var fileStream = System.IO.File.OpenRead(path))
                {
                    rspList = (REALShufflePlayerSongList)Serializer.Deserialize(fileStream);
                    fileStream.Close();
                }
            }
            return rspList;
        }

        /// <summary>
        /// Turns a list view into a serializable song list that also stores the active track's path
        /// and the player position for later restore. With save set, listBox1, and shuffle or
        /// ishuffle off, songs already in the selected playlist's "(played).rsp" are left out. For
        /// example, rows A, B, C with B in that file give A, C. The file name comes from
        /// comboBox1's selected item, not from a name passed in.
        /// </summary>
        private REALShufflePlayerSongList ConvertListViewToRSP(BetterListView lb, bool isFolder, bool skipDuplicates, bool save)
        {
            //Convert a listview (Class: BetterListView) to a REALShufflePlayerSongList (Class: REALShufflePlayerSongList)

            REALShufflePlayerSongList rsp;

            REALShufflePlayerSongList played = new REALShufflePlayerSongList(false, null, 0);
            bool saveSongsOnPlayed = false;

            //Checks if sync or shuffle is disabled

            if (!Settings.Default.ishuffle || !Settings.Default.shuffle)
            {
                saveSongsOnPlayed = true;
            }

            if (save)
            {
                if (saveSongsOnPlayed && lb.Name == "listBox1")
                {
                    if (isFolder)
                    {
                        played = DeserializeRSP(appData + "\\REAL Shuffle Player\\playlists\\" + pathtosave(comboBox1.SelectedItem.ToString()) + "(played).rsp");
                    }
                    else
                    {
                        played = DeserializeRSP(appData + "\\REAL Shuffle Player\\playlists\\" + comboBox1.SelectedItem.ToString() + "(played).rsp");
                    }
                }
            }

            // SubItems[5] is the path column; the position is saved together with it so
            // AddRSPToListView can resume at the same spot.
            if (activeItem.Item != null)
            {
                rsp = new REALShufflePlayerSongList(isFolder, activeItem.Item.SubItems[5].Text, playerOne.Position);
            }
            else
            {
                rsp = new REALShufflePlayerSongList(isFolder, null, 0);
            }

            foreach (BetterListViewItem item in lb.Items)
            {
                if (save && saveSongsOnPlayed && lb.Name == "listBox1")
                {
                    REALShufflePlayerSong song = new REALShufflePlayerSong(
                        item.SubItems[0].Text,
                        item.SubItems[1].Text,
                        item.SubItems[2].Text,
                        item.SubItems[3].Text,
                        item.SubItems[4].Text,
                        item.SubItems[5].Text
                        );

                    if (!played.ContainsPath(song.path))
                    { 
                        rsp.Add(song, skipDuplicates);
                    }
                }
                else
                {
                    REALShufflePlayerSong song = new REALShufflePlayerSong(
                        item.SubItems[0].Text,
                        item.SubItems[1].Text,
                        item.SubItems[2].Text,
                        item.SubItems[3].Text,
                        item.SubItems[4].Text,
                        item.SubItems[5].Text
                        );

                    rsp.Add(song, skipDuplicates);
                }
            }

            return rsp;
        }

        /// <summary>
        /// Appends the list's songs after any rows already present; callers that want a replacement
        /// clear lb first. With doRestore, the saved track and position are restored in the playing
        /// state.
        /// </summary>
        private void AddRSPToListView(REALShufflePlayerSongList rsplist, BetterListView lb, bool doRestore)
        {
            lb.BeginUpdate();
            lb.Items.AddRange(RSPToItemCollection(rsplist));
            lb.EndUpdate();

            if (doRestore)
            {
                restore rs = new restore(rsplist.lastPath, rsplist.lastFloat, true);
                this.restoreState(rs, false, false);
            }
        }

        /// <summary>
        /// Builds rows in the same column order as generateListViewItem, so SubItems[5] stays the
        /// path for every row.
        /// </summary>
        private BetterListViewItemCollection RSPToItemCollection(REALShufflePlayerSongList rsplist)
        {
            BetterListViewItemCollection col = new BetterListViewItemCollection();
            foreach (REALShufflePlayerSong song in rsplist)
            {
                BetterListViewItem bli = new BetterListViewItem(song.title);
                bli.SubItems.Add(song.artist);
                bli.SubItems.Add(song.duration);
                bli.SubItems.Add(song.album);
                bli.SubItems.Add(song.bitrate);
                bli.SubItems.Add(song.path);


                col.Add(bli);
            }

            return col;
        }
    }
}
