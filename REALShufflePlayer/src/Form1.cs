/*
 * Main window of a shuffle music player. The constructor builds the controls, timers and first
 * audio player. Load restores size, theme and menu state, registers five Ctrl+Shift global
 * hotkeys, adds taskbar thumbnail buttons and opens three cross-process message channels. Shown
 * restores the selected playlist, loads any files given on the command line and starts an update
 * check. FormClosing undoes the hotkeys, saves settings and may ask to save the playlist. A
 * crossfade ramps two players' volumes against each other on a timer, and the on/off state of each
 * visualizer is kept in its folder name as an "[ON]" or "[OFF]" prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Declarations;
using Declarations.Media;
using Declarations.Players;
using ComponentOwl.BetterListView;
using Implementation;
using MediaSlider;
using TagLib;
using XDMessaging;
using NetSerializer;
using System.Threading;
using System.Net;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace REAL_Shuffle_Player
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// These are the standard Win32 values: the restore command for showing a window, the Ctrl and
    /// Shift modifier flags for RegisterHotKey, and the message id sent when a registered hotkey is
    /// pressed.
    /// </summary>
    const int SW_RESTORE = 9;
    const int MOD_CONTROL = 0x0002;
    const int MOD_SHIFT = 0x0004;

    const int WM_HOTKEY = 0x0312;
    double ratio = 1;
    int random = -5;
    int randomBasis = -5;
    bool easteregg;
    bool dontSave;
    string search = String.Empty;
    string userChangeIdentifier;
    string addplace = Properties.Resources.Favoriten;
    bool focus = true;
    bool refreshNow;
    string listBoxIdentifier;
    string refreshNowPath;
    bool createFolder;
    /// <summary>
    /// One-shot timer: the constructor sets AutoReset to false, so each Start raises delay_Elapsed
    /// once, after one second, on the UI thread.
    /// </summary>
    System.Timers.Timer delay = new System.Timers.Timer(1000);
    /// <summary>
    /// Static, so it is shared by every Form1 instance; the constructor replaces it each time a
    /// form is built.
    /// </summary>
    static System.Timers.Timer responseTimer;
    ContextMenuStrip menu;
    string previousPlaylistName = String.Empty;
    bool listChanged;
    bool closeAfterDialog;
    bool lastactivewasminimize = true;
    bool lastactivewasmaximize;
    FileInfo receivedFile;
    string appData;
    TaskDialog td4;
    TaskDialog td7;
    TaskDialog td;
    TaskDialog tdp;
    activeSong activeItem = new activeSong(null, true);
    TimeSpan aktuelleZeit;
    TimeSpan endZeit;
    List<BetterListViewItem> previousItems = new List<BetterListViewItem>();
    List<BetterListViewItem> played = new List<BetterListViewItem>();
    List<restore> reihe = new List<restore>();

    Microsoft.WindowsAPICodePack.Taskbar.ThumbnailToolBarButton buttonPrevious;
    Microsoft.WindowsAPICodePack.Taskbar.ThumbnailToolBarButton buttonNext;
    Microsoft.WindowsAPICodePack.Taskbar.ThumbnailToolBarButton buttonPause;

    /// <summary>
    /// Default quick-search settings: case-insensitive substring match over columns 0 and 1.
    /// Form1_Shown rebuilds this with the columns returned by searchIndices().
    /// </summary>
    BetterListViewSearchSettings searchSettings = new BetterListViewSearchSettings(BetterListViewSearchMode.Substring, BetterListViewSearchOptions.IgnoreCase, new int[] { 0, 1 });
    /// <summary>
    /// Exact, case-sensitive match on column index 5 only.
    /// </summary>
    BetterListViewSearchSettings findSettings = new BetterListViewSearchSettings(BetterListViewSearchMode.Exact, BetterListViewSearchOptions.None, new int[] { 5 });

    /// <summary>
    /// Staging collection: ProcessFile calls fill it, then Form1_Shown adds all of it to listBox1
    /// in one batch and clears it, so the same items can't be added twice.
    /// </summary>
    BetterListViewItemCollection adder = new BetterListViewItemCollection();

    IMediaPlayerFactory m_factory;
    /// <summary>
    /// playerOne is created in the constructor; playerTwo is not, and transitTimer_Elapsed reads
    /// it, so it must be assigned before that timer is enabled.
    /// </summary>
    IAudioPlayer playerOne, playerTwo;
    IMedia mediaOne, mediaTwo;
    /// <summary>
    /// This 50 ms instance is replaced by a 100 ms one in the constructor before any handler is
    /// attached.
    /// </summary>
    System.Timers.Timer transitTimer = new System.Timers.Timer(50);

    public REALShufflePlayerSongList backgroundRSPFolder = new REALShufflePlayerSongList(true, null, 0f);

    Image cover;

    /// <summary>
    /// A single name dialog is reused; FormClosing removes its close handler before adding it, so
    /// the handler is never attached twice.
    /// </summary>
    Dialog dialog = new Dialog();

    private System.ComponentModel.IContainer components;
    private ComponentOwl.BetterListView.BetterListView listBox1;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hotkeysToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
    private System.Windows.Forms.PictureBox addBox;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.PictureBox clearBox;
    private System.Windows.Forms.PictureBox playBox;
    private System.Windows.Forms.PictureBox nextBox;
    private System.Windows.Forms.PictureBox previousBox;
    private System.Windows.Forms.PictureBox saveBox;
    private System.Windows.Forms.PictureBox muteBox;
    private System.Windows.Forms.ComboBox comboBox1;
    private System.Windows.Forms.ToolStripMenuItem themesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem playlistExportierenToolStripMenuItem;
    private System.Windows.Forms.PictureBox shuffleBox;
    private System.Windows.Forms.PictureBox lightBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.ToolStripMenuItem öffnenMitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem öffnePlaylistm3uMitREALShufflePlayerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem öffnePlaylistxspfMitREALShufflePlayerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem öffneAudiomp3MitREALShufflePlayerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem öffneAudioflacMitREALShufflePlayerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem iconFürDateitypAssoziationDynamischJeNachThemeÄndernToolStripMenuItem;
    private MediaSlider.MediaSlider mediaSlider1;
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.PictureBox searchButton;
    private System.Windows.Forms.TextBox searchBox;
    private ComponentOwl.BetterListView.BetterListView listBox2;
    private ComponentOwl.BetterListView.BetterListView listBox3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ToolStripMenuItem setzeAbgespielteLiederZurückToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ordnerPlaylistToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem echtenShuffleDeaktivierenToolStripMenuItem;
    private System.Windows.Forms.ColumnHeader title;
    private System.Windows.Forms.ColumnHeader artist;
    private System.Windows.Forms.ColumnHeader duration;
    private System.Windows.Forms.ColumnHeader album;
    private System.Windows.Forms.ColumnHeader path;
    private System.Windows.Forms.ColumnHeader bitrate;
    private System.Windows.Forms.ColumnHeader title2;
    private System.Windows.Forms.ColumnHeader artist2;
    private System.Windows.Forms.ColumnHeader duration2;
    private System.Windows.Forms.ColumnHeader album2;
    private System.Windows.Forms.ColumnHeader bitrate2;
    private System.Windows.Forms.ColumnHeader path2;
    private System.Windows.Forms.ColumnHeader title3;
    private System.Windows.Forms.ColumnHeader artist3;
    private System.Windows.Forms.ColumnHeader duration3;
    private System.Windows.Forms.ColumnHeader album3;
    private System.Windows.Forms.ColumnHeader bitrate3;
    private System.Windows.Forms.ColumnHeader path3;
    private System.Windows.Forms.FontDialog fontDialog1;
    private System.Windows.Forms.PictureBox heartBox;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.ToolStripMenuItem alsM3UToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem inOrdnerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem updateVerfügbarToolStripMenuItem;
    private System.ComponentModel.BackgroundWorker backgroundWorker1;
    private System.Windows.Forms.ToolStripMenuItem albumbildDeaktivierenToolStripMenuItem;
    private System.Windows.Forms.PictureBox specialCover;
    private System.Windows.Forms.ToolStripMenuItem visualizeStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem chooseVisualizerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem starteImVollbildmodusToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem starteImFenstermodusToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem spracheToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem deutschToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem sucheToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem titelToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem künstlerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem albumToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pfadToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem setzeEingereiheteLiederZurückToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem bugsMeldenToolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem überToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem farbschemaToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem blueToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem redToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem greenToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem yellowToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem blackToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hervorhebungToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem schriftfarbeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hintergrundfarbeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem schriftToolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem dickToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem smoothTransitionToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem transDauerDescription;
    private System.Windows.Forms.ToolStripComboBox transDurationToolStripComboBox1;

    public Form1()
    {
      // Must run first: every line below subscribes to or reads controls that this call creates.
      InitializeComponent();
      initializeLocalHotkeys();

      comboBox1.MouseWheel += new MouseEventHandler(comboBox1_MouseWheel);

      chooseVisualizerToolStripMenuItem.DropDown.Closing += new ToolStripDropDownClosingEventHandler(VisualizerDropDown_Closing);

      sucheToolStripMenuItem.DropDown.Closing += new ToolStripDropDownClosingEventHandler(SucheDropDown_Closing);

      titelToolStripMenuItem.Click += new EventHandler(searchToolStripMenuItem_CheckedChanged);
      künstlerToolStripMenuItem.Click += new EventHandler(searchToolStripMenuItem_CheckedChanged);
      albumToolStripMenuItem.Click += new EventHandler(searchToolStripMenuItem_CheckedChanged);
      pfadToolStripMenuItem.Click += new EventHandler(searchToolStripMenuItem_CheckedChanged);

      appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

      // Setting SynchronizingObject to the form makes Elapsed run on the UI thread, so the handler
      // may touch controls. The timer starts disabled.
      responseTimer = new System.Timers.Timer(250);
      responseTimer.SynchronizingObject = this;
      responseTimer.Elapsed += new ElapsedEventHandler(responseTimer_Elapsed);
      responseTimer.Interval = 250;
      responseTimer.Enabled = false;

      // Same UI-thread marshalling; the timer stays disabled until a crossfade enables it.
      transitTimer = new System.Timers.Timer(100);
      transitTimer.SynchronizingObject = this;
      transitTimer.Enabled = false;

      transitTimer.Elapsed += new ElapsedEventHandler(transitTimer_Elapsed);

      delay.AutoReset = false;
      delay.Elapsed += new ElapsedEventHandler(delay_Elapsed);
      delay.SynchronizingObject = this;

      // Only playerOne exists after construction. Its volume and mute state are restored from the
      // saved settings.
      m_factory = new MediaPlayerFactory(false);
      playerOne = m_factory.CreatePlayer<IDiskPlayer>();
      playerOne.Volume = Properties.Settings.Default.volume;
      playerOne.Mute = Properties.Settings.Default.mute;

      // Saved playlists live under the user's roaming application-data folder, which is created on
      // first run.
      if (!Directory.Exists(appData + "\\REAL Shuffle Player\\playlists"))
      {
        Directory.CreateDirectory(appData + "\\REAL Shuffle Player\\playlists");
      }
    }
    
    /// <summary>
    /// One crossfade step per 100 ms tick. playerOne rises by 1 and playerTwo falls by 1, never
    /// below 0, until playerOne reaches the saved volume. Then playerTwo is stopped and the timer
    /// turns itself off. Example: saved volume 80, playerOne at 0 and playerTwo at 80 takes 80
    /// ticks, about 8 seconds, and both reach their targets together. If playerOne already starts
    /// at or above the target, the first tick stops playerTwo at once.
    /// </summary>
    void transitTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
      if (playerOne.Volume < Properties.Settings.Default.volume)
      {
        playerOne.Volume += 1;
        if (playerTwo.Volume != 0)
        {
          playerTwo.Volume -= 1;
        }
      }
      else
      {
        playerTwo.Stop();
        transitTimer.Enabled = false;
      }
    }
    
    void Form1_Load(object sender, EventArgs e)
    {

      // The setting name "heigh" is used as it stands; FormClosing writes the same key.
      Size = new Size(Properties.Settings.Default.width, Properties.Settings.Default.heigh);
      WindowState = Properties.Settings.Default.windowState;
      loadfont();

      // Ids 1 to 5 tell the hotkeys apart in the WM_HOTKEY handling, and FormClosing unregisters
      // the same five ids. The two modifier flags are separate bits, so adding them (2 + 4 = 6)
      // equals OR-ing them. Key codes come from settings.
      NativeMethods.RegisterHotKey(Handle, 1, MOD_CONTROL + MOD_SHIFT, (int)Properties.Settings.Default.NextGlobalHotkey);  // 1 is the id of the hotkey
      NativeMethods.RegisterHotKey(Handle, 2, MOD_CONTROL + MOD_SHIFT, (int)Properties.Settings.Default.PreviousGlobalHotkey);
      NativeMethods.RegisterHotKey(Handle, 3, MOD_CONTROL + MOD_SHIFT, (int)Properties.Settings.Default.PauseGlobalHotkey);
      NativeMethods.RegisterHotKey(Handle, 4, MOD_CONTROL + MOD_SHIFT, (int)Properties.Settings.Default.ChangePlaylistGlobalHotkey);
      NativeMethods.RegisterHotKey(Handle, 5, MOD_CONTROL + MOD_SHIFT, (int)Properties.Settings.Default.FavoritesGlobalHotkey);

      // Both serializable types must be registered here, before any playlist is serialized or
      // deserialized with NetSerializer.
      NetSerializer.Serializer.Initialize(new Type[] { typeof(REALShufflePlayerSong), typeof(REALShufflePlayerSongList) });

      // Button icons are read from the current theme's folder under the startup path; a missing
      // icon file throws here and stops the rest of Load.
      System.Drawing.Icon nextIcon = new System.Drawing.Icon(Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\button-end.ico");
      buttonNext = new Microsoft.WindowsAPICodePack.Taskbar.ThumbnailToolBarButton(nextIcon, "Nächstes Lied");
      buttonNext.Click += new EventHandler<Microsoft.WindowsAPICodePack.Taskbar.ThumbnailButtonClickedEventArgs>(buttonNext_Click);

      System.Drawing.Icon previousIcon = new System.Drawing.Icon(Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\button-begin.ico");
      buttonPrevious = new Microsoft.WindowsAPICodePack.Taskbar.ThumbnailToolBarButton(previousIcon, "Vorheriges Lied");
      buttonPrevious.Click += new EventHandler<Microsoft.WindowsAPICodePack.Taskbar.ThumbnailButtonClickedEventArgs>(buttonPrevious_Click);

      System.Drawing.Icon playIcon = new System.Drawing.Icon(Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\button-play.ico");
      System.Drawing.Icon pauseIcon = new System.Drawing.Icon(Application.StartupPath + "\\themes\\" + Properties.Settings.Default.Theme + "\\button-pause.ico");
      // The pause button starts out showing the play icon and the "Abspielen" label.
      buttonPause = new Microsoft.WindowsAPICodePack.Taskbar.ThumbnailToolBarButton(playIcon, "Abspielen");
      buttonPause.Click += new EventHandler<Microsoft.WindowsAPICodePack.Taskbar.ThumbnailButtonClickedEventArgs>(buttonPause_Click);

      muteBox.MouseWheel += new MouseEventHandler(MouseWheelHandler);

      // The array order is the order the buttons appear in the taskbar thumbnail: previous,
      // play/pause, next.
      Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.ThumbnailToolBars.AddButtons(this.Handle, 
        new Microsoft.WindowsAPICodePack.Taskbar.ThumbnailToolBarButton[] { this.buttonPrevious, this.buttonPause, this.buttonNext });

      // Each of the three channel names gets its own client, listener and handler, so messages
      // sent by other processes to one channel don't reach the other handlers.
      XDMessagingClient messageClient = new XDMessagingClient();
      IXDListener listener = messageClient.Listeners.GetListenerForMode(XDTransportMode.HighPerformanceUI);
      listener.RegisterChannel("HIGchannel");
      listener.MessageReceived += new XDMessaging.Entities.Listeners.XDMessageHandler(listener_MessageReceived);

      XDMessagingClient messageClient2 = new XDMessagingClient();
      IXDListener listener2 = messageClient2.Listeners.GetListenerForMode(XDTransportMode.HighPerformanceUI);
      listener2.RegisterChannel("HIGchannel2");
      listener2.MessageReceived += new XDMessaging.Entities.Listeners.XDMessageHandler(listener2_MessageReceived);

      XDMessagingClient messageClient3 = new XDMessagingClient();
      IXDListener listener3 = messageClient3.Listeners.GetListenerForMode(XDTransportMode.HighPerformanceUI);
      listener3.RegisterChannel("HIGchannel3");
      listener3.MessageReceived += new XDMessaging.Entities.Listeners.XDMessageHandler(listener3_MessageReceived);

      ApplyTheme(Properties.Settings.Default.Theme);

      // The menu item means "disable real shuffle", so its checkmark is the inverse of the
      // realShuffle setting.
      if (Properties.Settings.Default.realShuffle)
      {
        echtenShuffleDeaktivierenToolStripMenuItem.Checked = false;
      }
      else
      {
        echtenShuffleDeaktivierenToolStripMenuItem.Checked = true;
      }



      // For the five known theme names, exactly one colour item is checked; any other theme name
      // leaves the checkmarks as the designer set them.
      if (Properties.Settings.Default.Theme == "blue")
      {
        blueToolStripMenuItem.Checked = true;
        redToolStripMenuItem.Checked = false;
        yellowToolStripMenuItem.Checked = false;
        greenToolStripMenuItem.Checked = false;
        blackToolStripMenuItem.Checked = false;
      }
      else if (Properties.Settings.Default.Theme == "red")
      {
        blueToolStripMenuItem.Checked = false;
        redToolStripMenuItem.Checked = true;
        yellowToolStripMenuItem.Checked = false;
        greenToolStripMenuItem.Checked = false;
        blackToolStripMenuItem.Checked = false;
      }
      else if (Properties.Settings.Default.Theme == "green")
      {
        blueToolStripMenuItem.Checked = false;
        redToolStripMenuItem.Checked = false;
        yellowToolStripMenuItem.Checked = false;
        greenToolStripMenuItem.Checked = true;
        blackToolStripMenuItem.Checked = false;
      }
      else if (Properties.Settings.Default.Theme == "yellow")
      {
        blueToolStripMenuItem.Checked = false;
        redToolStripMenuItem.Checked = false;
        yellowToolStripMenuItem.Checked = true;
        greenToolStripMenuItem.Checked = false;
        blackToolStripMenuItem.Checked = false;
      }
      else if (Properties.Settings.Default.Theme == "black")
      {
        blueToolStripMenuItem.Checked = false;
        redToolStripMenuItem.Checked = false;
        yellowToolStripMenuItem.Checked = false;
        greenToolStripMenuItem.Checked = false;
        blackToolStripMenuItem.Checked = true;
      }


      setFocus(listBox1);
      // The saved volume is applied again after the theme and other setup steps.
      playerOne.Volume = Properties.Settings.Default.volume;

      normalansicht();

      ResizeColumnHeaders();

      albumbildDeaktivierenToolStripMenuItem.Checked = Properties.Settings.Default.hideCover;

    }

    /// <summary>
    /// Clicking empty space on the form gives keyboard focus back to the main song list.
    /// </summary>
    private void Form1_Click(object sender, EventArgs e)
    {
      ActiveControl = listBox1;
      listBox1.Focus();
    }

    void Form1_Shown(object sender, EventArgs e)
    {
      // The playlist names must be loaded before a saved selection can be restored.
      refreshComboBox();

      // The temporary playlist is stored under either its German or its English name, and both map
      // to index 0.
      if (Properties.Settings.Default.selectedPlaylist == "Temporäre Playlist")
      {
        comboBox1.SelectedIndex = 0;
      }
      else if (Properties.Settings.Default.selectedPlaylist == "Temporary playlist")
      {
        comboBox1.SelectedIndex = 0;
      }
      else
      {
        comboBox1.SelectedItem = Properties.Settings.Default.selectedPlaylist;
      }

      // Element 0 of GetCommandLineArgs is the program path, so a count above 1 means files were
      // passed. Those files always go into the temporary playlist at index 0.
      if (Environment.GetCommandLineArgs().Count() > 1)
      {
        if (comboBox1.SelectedIndex != 0)
        {
          comboBox1.SelectedIndex = 0;
        }

        // Every argument goes through ProcessFile. A double quote in an argument is replaced by a
        // backslash first.
        foreach (string file in Environment.GetCommandLineArgs())
        {
          string replacedOrNot = file;
          if (file.Contains("\""))
          {
            replacedOrNot = file.Replace("\"", "\\");
          }

          ProcessFile(new FileInfo(replacedOrNot));
          // Marks the temporary playlist as changed, so closing will offer to save it.
          listChanged = true;
        }

        // Adding the staged items inside BeginUpdate/EndUpdate redraws the list once rather than
        // once per item.
        listBox1.BeginUpdate();
        listBox1.Items.AddRange(adder);
        listBox1.EndUpdate();
        adder.Clear();

        play(true);

        createFullCollection(true);
      }
      setThumbnail();

      // Replaces the default columns {0, 1} with the columns returned by searchIndices().
      searchSettings = new BetterListViewSearchSettings(BetterListViewSearchMode.Substring, BetterListViewSearchOptions.IgnoreCase, searchIndices());
      

      // The check runs asynchronously, and its result arrives in
      // updateClient_DownloadStringCompleted. The catch only covers errors raised while starting
      // the request; errors during the download are reported to that handler instead. When
      // starting fails, the update menu item is hidden.
      WebClient updateClient = new WebClient();
      updateClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(updateClient_DownloadStringCompleted);
      try
      {
        updateClient.DownloadStringAsync(new Uri("http://updates.example/REAL Shuffle Player/version.info"));
      }
      catch (Exception)
      {
        updateVerfügbarToolStripMenuItem.Visible = false;
      }

      // Writes the full path of the running executable to path.info in the application-data
      // folder, creating the folder if needed. The file is overwritten on every start.
      FileInfo pathInfoFile = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\REAL Shuffle Player\\path.info");
      pathInfoFile.Directory.Create();
      System.IO.File.WriteAllText(pathInfoFile.FullName, Application.ExecutablePath);

      // Sets easteregg only on one fixed day and month, in any year.
      if (DateTime.Now.Day == 12 && DateTime.Now.Month == 5)
      {
        easteregg = true;
      }

    }

    void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      // closeAfterDialog is set while the name dialog opened by a close is showing; its Cancel clears
      // it. A close in the meantime skips this whole block: no second unregister, no second
      // settings save, no second prompt.
      if (!closeAfterDialog)
      {
        NativeMethods.UnregisterHotKey(this.Handle, 1);
        NativeMethods.UnregisterHotKey(this.Handle, 2);
        NativeMethods.UnregisterHotKey(this.Handle, 3);
        NativeMethods.UnregisterHotKey(this.Handle, 4);
        NativeMethods.UnregisterHotKey(this.Handle, 5);

        Properties.Settings.Default.heigh = Size.Height;
        Properties.Settings.Default.width = Size.Width;
        // Needs a selected playlist; ToString is called on SelectedItem here and again below.
        Properties.Settings.Default.selectedPlaylist = comboBox1.SelectedItem.ToString();
        // During a crossfade playerOne.Volume is still between its start and its target, so the
        // old saved volume is kept rather than an intermediate one.
        if (!transitTimer.Enabled)
        {
          Properties.Settings.Default.volume = playerOne.Volume;
        }
        Properties.Settings.Default.windowState = WindowState;
        Properties.Settings.Default.Save();

        // This local instance hides the tdp field for the rest of the method.
        TaskDialog tdp = new TaskDialog();
        tdp.InstructionText = Properties.Resources.Playlist_speichern;
        tdp.Text = Properties.Resources.Wollen_Sie_die_Änderungen_an_d;
        tdp.FooterText = Properties.Resources.Achtung_Wenn_Sie_nicht_speiche;
        tdp.FooterIcon = TaskDialogStandardIcon.Warning;
        tdp.Caption = "REAL Shuffle Player";
        tdp.StandardButtons = TaskDialogStandardButtons.No | TaskDialogStandardButtons.Yes;
        // Defaults to No, so every branch that doesn't show the dialog ends in the final else
        // branch, which only restores focus.
        TaskDialogResult result = TaskDialogResult.No;

        // Temporary playlist: the save prompt appears only if the list changed, and nothing is
        // saved without the prompt.
        if (comboBox1.SelectedItem.ToString() == "Temporäre Playlist" || comboBox1.SelectedItem.ToString() == "Temporary playlist")
        {    
          if(listChanged){
            focus = false;
            result = tdp.Show();
          }
        }
        else if (Directory.Exists(comboBox1.SelectedItem.ToString()))
        {
    	  savePlayedForFolderSync(previousPlaylistName);
        }
        else
        {
    	  // Saved playlist: if it changed, the user is asked; if not, it is saved silently. Both
    	  // paths use previousPlaylistName rather than the current selection.
    	  if(listChanged){
            listChanged = false;
            focus = false;
            result = tdp.Show();
          }else{
            listChanged = false;
            saveplaylists(previousPlaylistName);
          }
        }

        // On Yes, a temporary playlist first needs a name. The name dialog opens, the close is
        // cancelled and closeAfterDialog is set; dialog_FormClosing takes over from there. A named
        // playlist is saved directly.
        if (result == TaskDialogResult.Yes)
        {
          focus = true;
          if (previousPlaylistName == "Temporäre Playlist" || previousPlaylistName == "Temporary playlist")
          {
            focus = false;
            dialog.Show();
            dialog.textBox1.Text = Properties.Resources.Neue_Playlist;
            dialog.FormClosing -= new FormClosingEventHandler(dialog_FormClosing);
            dialog.FormClosing += new FormClosingEventHandler(dialog_FormClosing);
            closeAfterDialog = true;
            e.Cancel = true;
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

    /// <summary>
    /// Keeps the visualizer submenu open after an item is clicked, so several visualizers can be
    /// toggled in one visit.
    /// </summary>
    void VisualizerDropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
    {
      if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// The submenu is built once, the first time the pointer enters while it is empty. Each
    /// subfolder of the visualizer directory becomes one item, shown without its state prefix.
    /// Enabled items are inserted at the top, so they appear first, in reverse order of discovery;
    /// the others are appended. A missing visualizer directory throws here.
    /// </summary>
    private void visualizeStripMenuItem1_MouseEnter(object sender, EventArgs e)
    {
      if (chooseVisualizerToolStripMenuItem.DropDownItems.Count == 0)
      {
        foreach (string dirName in Directory.GetDirectories(appData + "\\REAL Shuffle Player\\visualizer\\share\\RSPvisuals_player"))
        {
          ToolStripMenuItem visualizerItem = new ToolStripMenuItem(Path.GetFileName(dirName));

          if (visualizerItem.Text.Contains("[ON]"))
          {
            visualizerItem.Checked = true;
            visualizerItem.Text = getAppropriateFolderName(true, false, visualizerItem.Text);
            chooseVisualizerToolStripMenuItem.DropDownItems.Insert(0, visualizerItem);
          }
          else
          {
            visualizerItem.Checked = false;
            visualizerItem.Text = getAppropriateFolderName(true, false, visualizerItem.Text);
            chooseVisualizerToolStripMenuItem.DropDownItems.Add(visualizerItem);
          }

          visualizerItem.Click += new EventHandler(toolItem_Click);
        }
      }
    }

    /// <summary>
    /// The count stops as soon as more than one checked item is seen, because the only question is
    /// whether at least two are on.
    /// </summary>
    void toolItem_Click(object sender, EventArgs e)
    {
      int anzahlAn = 0;
      bool moreThanOneOn = false;

      foreach (ToolStripMenuItem item in chooseVisualizerToolStripMenuItem.DropDownItems)
      {
        if (item.Checked)
        {
          anzahlAn += 1;
        }

        if (anzahlAn > 1)
        {
          moreThanOneOn = true;
          break;
        }
      }

      ToolStripMenuItem clickedItem = sender as ToolStripMenuItem;

      // Unchecking is allowed only when at least two items are checked, so at least one visualizer
      // always stays on. The state is stored on disk by renaming the folder: for an item shown as
      // "Bars", unchecking renames "[ON]Bars" to "[OFF]Bars", and checking does the reverse.
      if (clickedItem.Checked)
      {
        if (moreThanOneOn)
        {
          clickedItem.Checked = false;
          Directory.Move(appData + "\\REAL Shuffle Player\\visualizer\\share\\RSPvisuals_player\\" + getAppropriateFolderName(false, true, clickedItem.Text),
            appData + "\\REAL Shuffle Player\\visualizer\\share\\RSPvisuals_player\\" + getAppropriateFolderName(false, false, clickedItem.Text));
        }
        else
        {
          MessageBox.Show(Properties.Resources.Es_muss_mindestens_eine_Visual);
        }
      }
      else
      {
        clickedItem.Checked = true;
        Directory.Move(appData + "\\REAL Shuffle Player\\visualizer\\share\\RSPvisuals_player\\" + getAppropriateFolderName(false, false, clickedItem.Text),
          appData + "\\REAL Shuffle Player\\visualizer\\share\\RSPvisuals_player\\" + getAppropriateFolderName(false, true, clickedItem.Text));
      }


    }

    /// <summary>
    /// With withoutPrefix set, this strips the state prefix for display, so "[OFF]Bars" becomes
    /// "Bars". Otherwise it returns the name carrying the requested state: with on set, "[OFF]Bars"
    /// and "Bars" both become "[ON]Bars". The prefix is assumed to sit at the start of the name.
    /// </summary>
    string getAppropriateFolderName(bool withoutPrefix, bool on, string name)
    {
      if (withoutPrefix)
      {
        if (name.Contains("[OFF]"))
        {
          // 5 is the length of "[OFF]".
          return name.Remove(0, 5);
        }
        else if (name.Contains("[ON]"))
        {
          // 4 is the length of "[ON]".
          return name.Remove(0, 4);
        }
        else
        {
          return name;
        }
      }
      else
      {
        if (on)
        {
          if (name.Contains("[OFF]"))
          {
            return name.Replace("[OFF]", "[ON]");
          }
          else if (name.Contains("[ON]"))
          {
            return name;
          }
          else
          {
            return name.Insert(0, "[ON]");
          }
        }
        else
        {
          if (name.Contains("[OFF]"))
          {
            return name;
          }
          else if (name.Contains("[ON]"))
          {
            return name.Replace("[ON]", "[OFF]");
          }
          else
          {
            return name.Insert(0, "[OFF]");
          }
        }
      }
    }

    /// <summary>
    /// Hovering opens the submenu without a click.
    /// </summary>
    private void visualizeStripMenuItem1_MouseHover(object sender, EventArgs e)
    {
      visualizeStripMenuItem1.ShowDropDown();
    }

    private void starteImVollbildmodusToolStripMenuItem_Click(object sender, EventArgs e)
    {
      startVisualizer(true);
    }
  }
}
