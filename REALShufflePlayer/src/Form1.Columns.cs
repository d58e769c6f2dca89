/*
 * Part of the main form: it sizes the six columns of listBox1 from the hideAlbum, hideBitrate and
 * hidePath settings and the menu caption, clips the taskbar thumbnail, and exports or copies the
 * tracks of listBox1 and listBox2. Track paths are always read from subitem 5 of each item,
 * listBox1 first and then listBox2. The shared focus field is set false while a file dialog is
 * open and set back to true when the work ends. Changing the language saves the settings and
 * restarts the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using Declarations.Media;
using Microsoft.WindowsAPICodePack.Dialogs;
using Implementation;
using Microsoft.WindowsAPICodePack.Taskbar;
using Timer = System.Windows.Forms.Timer;
using System.IO;
using System.Linq.Expressions;
namespace REAL_Shuffle_Player
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Columns 2 and 4 get fixed widths, and a column turned off by a setting gets 0 (hideAlbum
		/// zeroes column 3, hideBitrate column 4, hidePath column 5). What is left of the list
		/// width is shared out by fractions. For example, with a width of 1000, the caption "Über"
		/// and nothing hidden: 1000 - 140 = 860, so columns 0 and 1 get 215, column 3 gets 172,
		/// column 5 gets 258, and columns 2 and 4 get 60, for a total of 980.
		/// </summary>
		private void ResizeColumnHeaders()
		{
			// While the form is minimized nothing is changed, so the columns keep their last
			// widths.
			if (this.WindowState != FormWindowState.Minimized)
			{
				// The two branches match except for column 2, which is 60 px here and 75 px in the
				// other branch; each amount subtracted there is 15 larger to make up for it.
				if (überToolStripMenuItem.Text == "Über")
				{
					int w1 = 60;
					// The order of the tests matters: the three-flag case must come before the
					// two-flag cases, and those before the single-flag ones, or a narrower test
					// would take the branch first.
					if (Properties.Settings.Default.hideAlbum && Properties.Settings.Default.hideBitrate && Properties.Settings.Default.hidePath)
					{
						// The 80 taken off is the fixed 60 of column 2 plus a 20 px margin.
						int width = listBox1.Width - 80;
						var w = width * 0.5;
						listBox1.Columns[0].Width = (int)w;
						listBox1.Columns[1].Width = (int)w;
						listBox1.Columns[2].Width = w1;
						listBox1.Columns[3].Width = 0;
						listBox1.Columns[4].Width = 0;
						listBox1.Columns[5].Width = 0;
					}
					//Album | Pfad
					else if (Properties.Settings.Default.hideAlbum && Properties.Settings.Default.hidePath)
					{
						// The 140 taken off is columns 2 and 4 at 60 each plus the 20 px margin.
						int width1 = listBox1.Width - 140;
						var w1a = width1 * 0.5;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = w1;
						listBox1.Columns[3].Width = 0;
						listBox1.Columns[4].Width = w1;
						listBox1.Columns[5].Width = 0;
					}
					//Album | Bitrate
					else if (Properties.Settings.Default.hideAlbum && Properties.Settings.Default.hideBitrate)
					{
						int width1 = listBox1.Width - 80;
						// 0.35 + 0.35 + 0.3 uses all of the remaining width.
						var w1a = width1 * 0.35;
						var w2 = width1 * 0.3;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = w1;
						listBox1.Columns[3].Width = 0;
						listBox1.Columns[4].Width = 0;
						listBox1.Columns[5].Width = (int)w2;
					}
					//Bitrate | Pfad
					else if (Properties.Settings.Default.hideBitrate && Properties.Settings.Default.hidePath)
					{
						int width1 = listBox1.Width - 75;
						// Three shares of 0.33 leave about 1 percent of the remainder unused.
						var w1a = width1 * 0.33;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = w1;
						listBox1.Columns[3].Width = (int)w1a;
						listBox1.Columns[4].Width = 0;
						listBox1.Columns[5].Width = 0;

					}
					//Album
					else if (Properties.Settings.Default.hideAlbum)
					{
						int width1 = listBox1.Width - 140;
						// 0.3 + 0.3 + 0.4 adds up to the whole remainder.
						var w1a = width1 * 0.3;
						var w2 = width1 * 0.4;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = w1;
						listBox1.Columns[3].Width = 0;
						listBox1.Columns[4].Width = w1;
						listBox1.Columns[5].Width = (int)w2;
					}
					//Pfad
					else if (Properties.Settings.Default.hidePath)
					{
						int width1 = listBox1.Width - 138;
						var w1a = width1 * 0.33;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = w1;
						listBox1.Columns[3].Width = (int)w1a;
						listBox1.Columns[4].Width = w1;
						listBox1.Columns[5].Width = 0;
					}
					//Bitrate
					else if (Properties.Settings.Default.hideBitrate)
					{
						int width1 = listBox1.Width - 80;
						// 0.25 + 0.25 + 0.2 + 0.3 adds up to the whole remainder.
						var w1a = width1 * 0.25;
						var w2 = width1 * 0.3;
						var w3 = width1 * 0.2;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = w1;
						listBox1.Columns[3].Width = (int)w3;
						listBox1.Columns[4].Width = 0;
						listBox1.Columns[5].Width = (int)w2;
					}
					else
					{
						int width1 = listBox1.Width - 140;
						var w1a = width1 * 0.25;
						var w2 = width1 * 0.3;
						var w3 = width1 * 0.2;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = w1;
						listBox1.Columns[3].Width = (int)w3;
						listBox1.Columns[4].Width = w1;
						listBox1.Columns[5].Width = (int)w2;
					}
				}
				else
				{
					int w1 = 60;
					if (Properties.Settings.Default.hideAlbum && Properties.Settings.Default.hideBitrate && Properties.Settings.Default.hidePath)
					{
						// The 95 taken off is the fixed 75 of column 2 plus the 20 px margin.
						int width = listBox1.Width - 95;
						var w = width * 0.5;
						listBox1.Columns[0].Width = (int)w;
						listBox1.Columns[1].Width = (int)w;
						listBox1.Columns[2].Width = 75;
						listBox1.Columns[3].Width = 0;
						listBox1.Columns[4].Width = 0;
						listBox1.Columns[5].Width = 0;
					}
					//Album | Pfad
					else if (Properties.Settings.Default.hideAlbum && Properties.Settings.Default.hidePath)
					{
						int width1 = listBox1.Width - 155;
						var w1a = width1 * 0.5;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = 75;
						listBox1.Columns[3].Width = 0;
						listBox1.Columns[4].Width = w1;
						listBox1.Columns[5].Width = 0;
					}
					//Album | Bitrate
					else if (Properties.Settings.Default.hideAlbum && Properties.Settings.Default.hideBitrate)
					{
						int width1 = listBox1.Width - 95;
						var w1a = width1 * 0.35;
						var w2 = width1 * 0.3;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = 75;
						listBox1.Columns[3].Width = 0;
						listBox1.Columns[4].Width = 0;
						listBox1.Columns[5].Width = (int)w2;
					}
					//Bitrate | Pfad
					else if (Properties.Settings.Default.hideBitrate && Properties.Settings.Default.hidePath)
					{
						int width1 = listBox1.Width - 90;
						var w1a = width1 * 0.33;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = 75;
						listBox1.Columns[3].Width = (int)w1a;
						listBox1.Columns[4].Width = 0;
						listBox1.Columns[5].Width = 0;

					}
					//Album
					else if (Properties.Settings.Default.hideAlbum)
					{
						int width1 = listBox1.Width - 155;
						var w1a = width1 * 0.3;
						var w2 = width1 * 0.4;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = 75;
						listBox1.Columns[3].Width = 0;
						listBox1.Columns[4].Width = w1;
						listBox1.Columns[5].Width = (int)w2;
					}
					//Pfad
					else if (Properties.Settings.Default.hidePath)
					{
						int width1 = listBox1.Width - 153;
						var w1a = width1 * 0.33;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = 75;
						listBox1.Columns[3].Width = (int)w1a;
						listBox1.Columns[4].Width = w1;
						listBox1.Columns[5].Width = 0;
					}
					//Bitrate
					else if (Properties.Settings.Default.hideBitrate)
					{
						int width1 = listBox1.Width - 95;
						var w1a = width1 * 0.25;
						var w2 = width1 * 0.3;
						var w3 = width1 * 0.2;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = 75;
						listBox1.Columns[3].Width = (int)w3;
						listBox1.Columns[4].Width = 0;
						listBox1.Columns[5].Width = (int)w2;
					}
					else
					{
						int width1 = listBox1.Width - 155;
						var w1a = width1 * 0.25;
						var w2 = width1 * 0.3;
						var w3 = width1 * 0.2;
						listBox1.Columns[0].Width = (int)w1a;
						listBox1.Columns[1].Width = (int)w1a;
						listBox1.Columns[2].Width = 75;
						listBox1.Columns[3].Width = (int)w3;
						listBox1.Columns[4].Width = w1;
						listBox1.Columns[5].Width = (int)w2;
					}
				}
			}
		}

		/// <summary>
		/// Sets the taskbar preview to a part of the form. When specialCover is shown, the clip is
		/// a rectangle the size of cover, starting 10 px to the right of listBox1 at the top of
		/// panel1; otherwise the clip is all of panel1.
		/// </summary>
		private void setThumbnail()
		{
			if (this.WindowState != FormWindowState.Minimized)
			{

				// Any exception from the taskbar call is swallowed, so a failure leaves the
				// thumbnail clip unchanged.
				try
				{
					if (specialCover.Visible)
					{
						Rectangle rectangle1;
						rectangle1 = new Rectangle(
							new Point(panel1.Location.X + listBox1.Size.Width + 10, panel1.Location.Y),
							cover.Size);
						TaskbarManager.Instance.TabbedThumbnail.SetThumbnailClip(Handle, rectangle1);
					}
					else
					{
						TaskbarManager.Instance.TabbedThumbnail.SetThumbnailClip(Handle,
							new Rectangle(panel1.Location, panel1.Size));
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Writes a plain M3U with one path per line and no header, listBox1 entries first, encoded
		/// as UTF-8. focus is restored whether the dialog is confirmed or cancelled.
		/// </summary>
		private void alsM3UToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CommonSaveFileDialog saveDialog = new CommonSaveFileDialog();
			saveDialog.Title = Properties.Resources.REAL_Shuffle_Player_Wählen_Sie0;
			saveDialog.EnsurePathExists = true;
			saveDialog.EnsureValidNames = true;
			saveDialog.DefaultExtension = ".m3u";
			saveDialog.DefaultFileName = Properties.Resources.Meine_Playlist;
			saveDialog.AlwaysAppendDefaultExtension = true;
			saveDialog.Filters.Add(new CommonFileDialogFilter("M3U-Playlist", "*.m3u"));
			saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
			focus = false;

			CommonFileDialogResult result = saveDialog.ShowDialog();
			if (result == CommonFileDialogResult.Ok)
			{
				string m3u = string.Empty;
				foreach (BetterListViewItem item in listBox1.Items)
				{
					// Each path is followed by a newline, so the file ends with one; when both
					// lists are empty the file is written empty.
					m3u += item.SubItems[5].Text + Environment.NewLine;
				}
				foreach (BetterListViewItem item in listBox2.Items)
				{
					m3u += item.SubItems[5].Text + Environment.NewLine;
				}
				File.WriteAllText(saveDialog.FileName, m3u, Encoding.UTF8);
				this.focus = true;
			}
			else
			{
				this.focus = true;
			}
		}

		/// <summary>
		/// Runs on a worker thread; the argument is the list built in
		/// inOrdnerToolStripMenuItem_Click.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			CopyFile((List<string>) e.Argument);
		}

		/// <summary>
		/// The first entry that is an existing directory becomes the target, and every other entry
		/// is copied into it under its own file name. If no entry is a directory, dir stays empty
		/// and Path.Combine returns the bare file name, which resolves against the current working
		/// directory.
		/// </summary>
		private void CopyFile(List<string> paths)
		{
			string dir = "";
			foreach (string path in paths)
			{
				if (Directory.Exists(path))
				{
					dir = path;
					break;
				}
			}

			// The target directory is itself in the list; File.Copy fails on it and the error is
			// swallowed. A file that already exists at the target also throws, because overwrite
			// is not allowed, and it is skipped without notice.
			foreach (string path in paths)
			{
				try
				{
					File.Copy(path, Path.Combine(dir, Path.GetFileName(path)));
				}
				catch (Exception)
				{
				}
			}
			// This runs on the worker thread after the last copy, so focus stays false for the
			// whole copy.
			this.focus = true;
		}

		private void inOrdnerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A new worker is created on each click, so copy jobs started one after another can
			// run at the same time.
			BackgroundWorker BGW = new BackgroundWorker();
			BGW.WorkerReportsProgress = true;
			BGW.DoWork += backgroundWorker1_DoWork;
			this.focus = true;

			CommonOpenFileDialog cofd = new CommonOpenFileDialog();

			cofd.EnsureReadOnly = true;
			cofd.IsFolderPicker = true;
			cofd.Multiselect = false;
			cofd.Title = Properties.Resources.REAL_Shuffle_Player_Wählen_Sie0;
			cofd.EnsurePathExists = true;
			focus = false;

			if (cofd.ShowDialog() == CommonFileDialogResult.Ok)
			{
				List<string> paths = new List<string>();
				// The chosen folder is added first so that CopyFile picks it as the target before
				// any track path.
				paths.Add(cofd.FileName);
				foreach (BetterListViewItem item in listBox1.Items)
				{
					paths.Add(item.SubItems[5].Text);
				}
				foreach (BetterListViewItem item in listBox2.Items)
				{
					paths.Add(item.SubItems[5].Text);
				}
				// Returns at once; the copying and the reset of focus happen in CopyFile.
				BGW.RunWorkerAsync(paths);
			}
			else
			{
				this.focus = true;
			}
		}

		/// <summary>
		/// Brings the check marks and the transition controls in line with the saved settings each
		/// time the pointer rests on the menu, then opens its drop-down.
		/// </summary>
		private void einstellungenToolStripMenuItem_MouseHover(object sender, EventArgs e)
		{
			if (Properties.Settings.Default.language == "de-DE")
			{
				deutschToolStripMenuItem.Checked = true;
				englishToolStripMenuItem.Checked = false;
			}
			else
			{
				deutschToolStripMenuItem.Checked = false;
				englishToolStripMenuItem.Checked = true;
			}

			smoothTransitionToolStripMenuItem.Checked = Properties.Settings.Default.smoothTransition;
			// smoothDuration is in milliseconds, and the combo's first entry stands for 5 seconds.
			// For example, 7000 gives 7 - 5 = index 2, and 7500 also gives index 2 because of
			// integer division.
			transDurationToolStripComboBox1.SelectedIndex = (Properties.Settings.Default.smoothDuration / 1000) - 5;
			einstellungenToolStripMenuItem.ShowDropDown();
		}

		/// <summary>
		/// Does nothing if English is already checked. singleInstance is cleared and the settings
		/// are saved before Application.Restart, so the new process starts with these values.
		/// </summary>
		private void englishToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (englishToolStripMenuItem.Checked) return;
			deutschToolStripMenuItem.Checked = false;
			englishToolStripMenuItem.Checked = true;
			Properties.Settings.Default.language = "en";
			Properties.Settings.Default.singleInstance = false;
			Properties.Settings.Default.Save();
			Application.Restart();
		}

		/// <summary>
		/// Same steps as the English handler, storing "de-DE" instead.
		/// </summary>
		private void deutschToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (deutschToolStripMenuItem.Checked) return;
			deutschToolStripMenuItem.Checked = true;
			englishToolStripMenuItem.Checked = false;
			Properties.Settings.Default.language = "de-DE";
			Properties.Settings.Default.singleInstance = false;
			Properties.Settings.Default.Save();
			Application.Restart();
		}
	}
}
