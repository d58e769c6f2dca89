/*
 * Starts the player: it exits on systems the taskbar library does not support, picks and saves a
 * UI language on first run, and applies it to all threads. It then enforces a single running
 * instance through a named mutex. A second instance does not open a window; it forwards its
 * command-line arguments to the first instance over a messaging channel and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Microsoft.WindowsAPICodePack.Taskbar;
using XDMessaging;

namespace REAL_Shuffle_Player
{
    static class Program
    {
        //For Singleinstance
        private static Mutex mutex = new Mutex(true, "REALShufflePlayerSingleInstanceMutexIdentifier");

        /// <summary>
        /// Der Haupteinstiegspunkte für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // When the taskbar API is unavailable, an error box is shown and the process exits
            // with code 0 before any form or mutex wait.
            if (!TaskbarManager.IsPlatformSupported)
            {
                MessageBox.Show(Properties.Resources.Dieses_Programm_benötigt_minde, Properties.Resources.Programm_benötigt_Windows_7, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // An empty language setting marks the first run. German UI cultures (de, de-DE, de-AT,
            // de-CH, de-LI, de-LU) map to "de-DE", and any other culture maps to "en". The choice
            // is saved, so later starts skip this detection.
            if (Properties.Settings.Default.language == string.Empty)
            {
                if (Thread.CurrentThread.CurrentUICulture.Name == "de-DE")
                {
                    Properties.Settings.Default.language = "de-DE";
                    Properties.Settings.Default.Save();
                }
                else if (Thread.CurrentThread.CurrentUICulture.Name == "de")
                {
                    Properties.Settings.Default.language = "de-DE";
                    Properties.Settings.Default.Save();
                }
                else if (Thread.CurrentThread.CurrentUICulture.Name == "de-AT")
                {
                    Properties.Settings.Default.language = "de-DE";
                    Properties.Settings.Default.Save();
                }
                else if (Thread.CurrentThread.CurrentUICulture.Name == "de-CH")
                {
                    Properties.Settings.Default.language = "de-DE";
                    Properties.Settings.Default.Save();
                }
                else if (Thread.CurrentThread.CurrentUICulture.Name == "de-LI")
                {
                    Properties.Settings.Default.language = "de-DE";
                    Properties.Settings.Default.Save();
                }
                else if (Thread.CurrentThread.CurrentUICulture.Name == "de-LU")
                {
                    Properties.Settings.Default.language = "de-DE";
                    Properties.Settings.Default.Save();
                }
                else
                {
                    Properties.Settings.Default.language = "en";
                    Properties.Settings.Default.Save();
                }
            }

            // Setting the process-wide default cultures also covers threads created later. Any
            // stored value other than "de-DE" falls back to "en".
            if (Properties.Settings.Default.language == "de-DE")
            {
                CultureInfo ci = new CultureInfo("de-DE");
                CultureInfo.DefaultThreadCurrentCulture = ci;
                CultureInfo.DefaultThreadCurrentUICulture = ci;
            }
            else if (Properties.Settings.Default.language == "en")
            {
                CultureInfo ci = new CultureInfo("en");
                CultureInfo.DefaultThreadCurrentCulture = ci;
                CultureInfo.DefaultThreadCurrentUICulture = ci;
            }
            else
            {
                CultureInfo ci = new CultureInfo("en");
                CultureInfo.DefaultThreadCurrentCulture = ci;
                CultureInfo.DefaultThreadCurrentUICulture = ci;
            }

            if (Properties.Settings.Default.singleInstance)
            {
                try
                {
                    // A zero timeout makes this a non-blocking check. It succeeds when this
                    // process owns the mutex: the static field requested initial ownership, and
                    // the owning thread may wait again. It fails when another process already
                    // holds the mutex.
                    if (mutex.WaitOne(TimeSpan.Zero, true))
                    {
                        Application.Run(new Form1());
                        // Reached only after Application.Run returns, which happens when the main
                        // form has closed.
                        mutex.ReleaseMutex();

                        Properties.Settings.Default.singleInstance = true;
                        Properties.Settings.Default.Save();
                    }
                    else
                    {
                        // hand the command-line arguments over to the running instance

                        XDMessagingClient XDMClient = new XDMessagingClient();
                        IXDBroadcaster Broadcaster = XDMClient.Broadcasters.GetBroadcasterForMode(XDTransportMode.HighPerformanceUI);

                        // GetCommandLineArgs returns the executable path first, and the ".exe"
                        // filter drops it. For example, "player.exe a.mp3 b.mp3" sends two
                        // messages, "a.mp3" and "b.mp3". Any argument containing ".exe" is skipped
                        // as well.
                        foreach (string s in Environment.GetCommandLineArgs())
                        {
                            if (!s.Contains(".exe"))
                            {
                                Broadcaster.SendToChannel("HIGchannel2", s);
                            }
                        }

                        Properties.Settings.Default.singleInstance = true;
                        Properties.Settings.Default.Save();

                        // The process exits here, so a second window never starts.
                        Environment.Exit(0);
                    }
                }
                catch (AbandonedMutexException)
                {
                    //The app wasn't closed properly and thus the mutex wasn't released
                    Properties.Settings.Default.singleInstance = true;
                    // The exception means ownership of the mutex still passed to this thread even
                    // though its previous holder ended without releasing it, so starting the form
                    // is valid.
                    Properties.Settings.Default.Save();
                    // We aquired the mutex, start the app
                    Application.Run(new Form1());
                }
            }
            else
            {
                // With the setting off, no mutex check is made. The setting is then saved as true,
                // so the next start takes the mutex path.
                Properties.Settings.Default.singleInstance = true;
                Properties.Settings.Default.Save();
                Application.Run(new Form1());
            }
        }
    }
}
