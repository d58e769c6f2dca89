/*
 * Adds two commands to the Explorer context menu for files and folders, and both hand the
 * selection to an external music player. SharpShell calls CanShowMenu to decide whether to offer
 * the menu, and it does so only when at least one selected path has a listed audio or playlist
 * extension or has no extension at all. CreateMenu then builds the two items in English or German.
 * Each click handler checks whether a process with the player's name is running. If none is, the
 * handler starts the executable found through getApplicationPath; otherwise it broadcasts the
 * "|"-joined list from validFiles over XDMessaging, on "HIGchannel" to add and on "HIGchannel3" to
 * play.
 */
namespace REALShufflePlayerShellExtension
{
    using System;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Threading;
    using SharpShell.Attributes;
    using SharpShell.SharpContextMenu;

    using XDMessaging;
    using System.Resources;

    using Microsoft.Win32;

    /// <summary>
    /// The REAL Shuffle Player REAL Shuffle Player is a Windows Explorer context menu extension. This means that it can
    /// be used to enhance the right click, context menu in Windows Explorer with additional context sensitive commands.
    /// </summary>
    [COMServerAssociation(AssociationType.AllFiles)]
    [COMServerAssociation(AssociationType.AllFilesAndFolders)]
    [COMServerAssociation(AssociationType.Directory)]
    [ComVisible(true)]
    public class REALShufflePlayerShellExtension : SharpContextMenu
    {
        /// <summary>
        /// Wraps each path when the command line is built in PlaySelection.
        /// </summary>
        private const string quote = "\"";

        #region SharpContextMenuImplementation

        /// <summary>
        /// Determines whether this instance can show a shell context menu.
        /// </summary>
        /// <returns>
        /// True if a context menu should be shown, false otherwise.
        /// </returns>
        protected override bool CanShowMenu()
        {
            //There must be at least one item we can shuffle:            
            Boolean foundSupportedItem = false;            
            // The first matching path stops the scan, so a selection of 500 text files and one
            // .mp3 still shows the menu. An empty selection never enters the loop and yields
            // false.
            foreach (string filePath in this.SelectedItemPaths)
            {                
                FileInfo fi = new FileInfo(filePath);                

                // FileInfo.Extension keeps the leading dot and the original case, and the
                // comparisons are ordinal. So "song.MP3" gives ".MP3" and matches none of these
                // checks.
                if (fi.Extension == ".mp3")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".aac")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".m4a")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".wav")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".ape")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".ogg")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".s3m")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".it")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".wave")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".ac3")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".aif")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".cda")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".dts")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".m4p")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".oga")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".opus")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".qc")
                {
                    foundSupportedItem = true;
                    break;
                }

                if (fi.Extension == ".flac")
                {
                    foundSupportedItem = true;
                    break;
                }
                if (fi.Extension == ".xspf")
                {
                    foundSupportedItem = true;
                    break;
                }
                if (fi.Extension == ".m3u")
                {
                    foundSupportedItem = true;
                    break;
                }
                // An empty extension lets through paths such as "C:\Music" or a file without a dot
                // in its name. A folder named "My.Album" has the extension ".Album" and does not
                // pass here.
                if (fi.Extension == "")
                {
                    foundSupportedItem = true;
                    break;
                }
            }
            
            // The result equals foundSupportedItem, and it is true only after one of the breaks
            // above.
            if (foundSupportedItem)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Creates the context menu. This can be a single menu item or a tree of them.
        /// </summary>
        /// <returns>
        /// The context menu for the shell context menu.
        /// </returns>
        protected override ContextMenuStrip CreateMenu()
        {
            // These English texts are the defaults. They are replaced only when the UI culture
            // name exactly equals one of the five German regional names below or the neutral "de".
            String addtoplaylist = "Add to REAL Shuffle Player playlist";
            String playwithshuffle = "Play with REAL Shuffle Player";
            // The check compares full culture names, so a German culture not listed here, such as
            // "de-BE", falls through to the English branch.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "de-DE")
            {
                addtoplaylist = "Zur REAL Shuffle Player Wiedergabeliste Hinzufügen";
                playwithshuffle = "Mit REAL Shuffle Player Wiedergeben";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "de")
            {
                addtoplaylist = "Zur REAL Shuffle Player Wiedergabeliste Hinzufügen";
                playwithshuffle = "Mit REAL Shuffle Player Wiedergeben";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "de-AT")
            {
                addtoplaylist = "Zur REAL Shuffle Player Wiedergabeliste Hinzufügen";
                playwithshuffle = "Mit REAL Shuffle Player Wiedergeben";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "de-CH")
            {
                addtoplaylist = "Zur REAL Shuffle Player Wiedergabeliste Hinzufügen";
                playwithshuffle = "Mit REAL Shuffle Player Wiedergeben";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "de-LI")
            {
                addtoplaylist = "Zur REAL Shuffle Player Wiedergabeliste Hinzufügen";
                playwithshuffle = "Mit REAL Shuffle Player Wiedergeben";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "de-LU")
            {
                addtoplaylist = "Zur REAL Shuffle Player Wiedergabeliste Hinzufügen";
                playwithshuffle = "Mit REAL Shuffle Player Wiedergeben";
            }
            else
            {
                // This branch sets the same English texts as the defaults above. Either way both
                // strings are always assigned before the items are built.
                addtoplaylist = "Add to REAL Shuffle Player playlist";
                playwithshuffle = "Play with REAL Shuffle Player";
            }


            // The strip is handed back to SharpShell, which shows its items in Explorer's menu.
            // The play item comes first and the add item second, in the order they are added
            // below.
            var menu = new ContextMenuStrip();
            ToolStripMenuItem playItem;
            ToolStripMenuItem addItem; 
            
            //  Create the item.
            playItem = new ToolStripMenuItem
            {
                Text = playwithshuffle,                
                Image = Properties.Resources.ContextMenuIcon,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,

            };

            // Both items share the same embedded icon, scaled to the menu's image size.
            addItem = new ToolStripMenuItem
            {
                Text = addtoplaylist,
                Image = Properties.Resources.ContextMenuIcon,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
            };

            //  When we click, we'll play the files or add them to the playlist.
            playItem.Click += (sender, args) =>
            {
                // The handler runs when the user picks the item, and it reads SelectedItemPaths as
                // it stands at that moment.
                PlaySelection();
            };

            addItem.Click += (sender, args) =>
            {
                // The add handler may block for three seconds while a newly started player comes
                // up.
                AddSelectionToPlaylist();
            };

            //  Add the item to the context menu.
            menu.Items.Add(playItem);
            menu.Items.Add(addItem);


            //  Return the menu.
            return menu;
        }


        /// <summary>
        /// Sends the supported selected paths to the player's add channel, first starting the
        /// player if no process with its name is running.
        /// </summary>
        private void AddSelectionToPlaylist()
        {
            // GetProcessesByName matches the process name without ".exe". A running process with
            // that name in any session on the machine counts as running.
            if (Process.GetProcessesByName("REAL Shuffle Player").Length == 0)
            {
                ProcessStartInfo procinfo = new ProcessStartInfo();                
                // If no registry lookup succeeds, this is the literal "Fehler", and starting it
                // fails with the Win32Exception caught below.
                procinfo.FileName = this.getApplicationPath();

                // Without the player's folder in the registry there is nothing to start. The
                // process handle is not needed.
                try { Process.Start(procinfo)?.Dispose(); }
                catch (System.ComponentModel.Win32Exception e) { MessageBox.Show(e.Message, "REAL Shuffle Player"); return; }

                // This waits a fixed 3000 ms on the handler's thread before broadcasting to the
                // newly started process. If startup takes longer, the broadcast still goes out on
                // schedule.
                Thread.Sleep(3000);
                XDMessagingClient client = new XDMessagingClient();
                // HighPerformanceUI mode is chosen here and in both other handlers, so that all
                // three messages travel over the same transport.
                IXDBroadcaster broadcaster = client.Broadcasters.GetBroadcasterForMode(XDTransportMode.HighPerformanceUI);
                // If validFiles finds no supported path, an empty string is sent.
                broadcaster.SendToChannel("HIGchannel", this.validFiles());
            }
            else //play message
            {
                // The player is already running, so the list is broadcast at once without starting
                // anything.
                XDMessagingClient client = new XDMessagingClient();
                IXDBroadcaster broadcaster = client.Broadcasters.GetBroadcasterForMode(XDTransportMode.HighPerformanceUI);
                broadcaster.SendToChannel("HIGchannel", this.validFiles());
                
            }
        }

        /// <summary>
        /// Plays the selection. With no player running, it starts the player with the paths as
        /// command-line arguments; otherwise it sends them to the running player on a separate
        /// channel.
        /// </summary>
        private void PlaySelection()
        {
            // The two branches pass different sets of paths. The command line gets every selected
            // path, while the broadcast gets only the ones validFiles accepts.
            if (Process.GetProcessesByName("REAL Shuffle Player").Length == 0)
            {

                // Each path is wrapped in quotes so that one with spaces stays a single argument.
                // For example, C:\a b.mp3 and C:\c.wav become "C:\a b.mp3" "C:\c.wav".
                String files = "";

                // The first path is written without a leading space, and each later one is
                // appended after a single space.
                foreach (string filePath in this.SelectedItemPaths)                
                    if (files == "")
                        files = quote + filePath + quote;
                    else
                        files = files + " " + quote + filePath + quote;

                // Unlike the add handler, this one neither waits nor sends a message after
                // starting the player, because the paths travel as arguments.
                try { Process.Start(this.getApplicationPath(), files)?.Dispose(); }
                catch (System.ComponentModel.Win32Exception e) { MessageBox.Show(e.Message, "REAL Shuffle Player"); }
            }
            else //play message
            {
                XDMessagingClient client = new XDMessagingClient();
                IXDBroadcaster broadcaster = client.Broadcasters.GetBroadcasterForMode(XDTransportMode.HighPerformanceUI);
                // "HIGchannel3" separates play requests from the add requests that
                // AddSelectionToPlaylist sends on "HIGchannel".
                broadcaster.SendToChannel("HIGchannel3", this.validFiles());
            }
        }

        /// <summary>
        /// Joins the selected paths whose extension is in the list below with "|", which no Windows
        /// path holds, and no spaces. Example: C:\a.mp3, C:\b.txt and C:\c, d.flac give
        /// "C:\a.mp3|C:\c, d.flac". It returns an empty string when nothing matches.
        /// </summary>
        private String validFiles()
        {
            // Called by both click handlers each time they send a message, so the list reflects
            // the selection at click time.
            StringBuilder sb = new StringBuilder();
            
            // The accepted extensions and the case-sensitive matching are the same as in
            // CanShowMenu. Each path matches at most one branch of the else-if chain, so it is
            // appended at most once.
            foreach (string filePath in this.SelectedItemPaths)
            {
                FileInfo fi = new FileInfo(filePath);                

                // ".MP3" or ".Flac" match no branch, so such files are dropped from the message
                // even though they are audio files.
                if (fi.Extension == ".mp3")
                {
                    // A separator is written only between entries, so the result has no leading
                    // or trailing separator.
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".aac")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".m4a")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".wav")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".ape")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".ogg")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".s3m")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".it")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".wave")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".ac3")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".aif")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".cda")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".dts")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".m4p")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".oga")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".opus")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".qc")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".flac")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".m3u")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == ".xspf")
                {
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                else if (fi.Extension == "")
                {
                    // Paths without an extension, which covers most folders, are passed along
                    // unchanged. Their contents are not expanded here.
                    if (sb.Length == 0)
                        sb.Append(filePath);
                    else
                        sb.Append("|" + filePath);
                }
                

            }

            // An empty selection, or one with no supported path, returns "".
            return sb.ToString();
        }

        /// <summary>
        /// This is a convenience method for obtaining the PlayerPath from the registry    
        /// </summary>
        /// <returns>Path to player</returns>
        private String getApplicationPath()
        {
            // Set by exactly one branch below, unless the "Fehler" branch returns first.
            String ret;

            // Registry.GetValue returns null when the key is missing and the given default when
            // only the value is missing. The ?? maps both cases to the same sentinel, so only a
            // stored value takes the else branch.
            if ((Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\GALNOREL Company AG\\REAL Shuffle Player", "Path", "Not Exist132") ?? "Not Exist132").ToString() == "Not Exist132")
            {
                // Reached only when the first lookup fails. The lookups run in a fixed order, two
                // machine-wide keys and then two per-user keys, and the first one found wins.
                if ((Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\\\GALNOREL Company AG\\REAL Shuffle Player", "path", "Not Exist132") ?? "Not Exist132").ToString() == "Not Exist132")
                {
                    // The per-user keys are consulted only after both HKEY_LOCAL_MACHINE lookups
                    // have failed.
                    if ((Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\Wow6432Node\\GALNOREL Company AG\\REAL Shuffle Player", "path", "Not Exist132") ?? "Not Exist132").ToString() == "Not Exist132")
                    {
                        // This is the last lookup. Its failure ends the search.
                        if ((Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\GALNOREL Company AG\\REAL Shuffle Player", "path", "Not Exist132") ?? "Not Exist132").ToString() == "Not Exist132")
                        {
                            // Callers pass this value straight to Process.Start, where it fails as
                            // a file name that does not exist.
                            return "Fehler";
                        }
                        else
                            ret = (string)Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\GALNOREL Company AG\\REAL Shuffle Player", "path", null) + "REAL Shuffle Player.exe";
                    }
                    else
                        ret = (string)Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\Wow6432Node\\GALNOREL Company AG\\REAL Shuffle Player", "path", null) + "REAL Shuffle Player.exe";
                }
                else
                    ret = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\\\GALNOREL Company AG\\REAL Shuffle Player", "path", null) + "REAL Shuffle Player.exe";

            }
            else
                ret = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\GALNOREL Company AG\\REAL Shuffle Player", "Path", null) + "REAL Shuffle Player.exe";

            // The stored folder is concatenated with the executable name without adding a
            // separator. A value of C:\Player\ gives C:\Player\REAL Shuffle Player.exe, while
            // C:\Player gives C:\PlayerREAL Shuffle Player.exe.
            return ret;
        }

        #endregion
    }
}
