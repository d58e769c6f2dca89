/*
 * Holds the audio file extensions the form recognizes, plus small helpers. One helper starts a
 * copy call on another thread through a delegate. Another records a path, a position and a playing
 * flag. A tracker styles the list view row currently in play: assigning a new row to Item first
 * resets the old row to white, black and regular fonts, then applies the highlight colors and
 * optional bold from the user settings. A comparer sorts rows by the integer in their fifth column
 * and hands ties and null items to the base comparer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Declarations;
using TagLib;
namespace REAL_Shuffle_Player
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Entries are lowercase and start with a dot, and both .wav and .wave appear.
        /// List.Contains compares case-sensitively, so an extension like .MP3 only matches after it
        /// is lowered.
        /// </summary>
        static List<string> supportedAudio = new List<string>{ ".mp3", ".flac", ".ogg", ".wav", ".wave", ".s3m", ".it", ".aac", ".m4a", ".ape", ".ac3", ".aif", ".cda", ".dts" };
    }

    public class AsyncFileCopier
    {
        public delegate void FileCopyDelegate(string sourceFile, string destFile);

        /// <summary>
        /// This async method initiate the file copy and returns immediately 
        /// </summary>
        public static void AsynFileCopy(string sourceFile, string destFile)
        {
            // BeginInvoke queues FileCopy on a thread pool thread and returns at once. When the
            // call finishes, the runtime invokes CallBackAfterFileCopied with the IAsyncResult.
            // The null final argument means no state object travels with it.
            FileCopyDelegate fileCopierDelegate = new FileCopyDelegate(FileCopy);

            // Initiate the copy process and return immediately
            // Specify the callback procedure as the last parameter of the BeginInvoke call
            fileCopierDelegate.BeginInvoke(sourceFile, destFile, 
                new AsyncCallback(CallBackAfterFileCopied), null);
        }

        public static void FileCopy(string sourceFile, string destFile)
        {
        }

        /// <summary>
        /// This is the callback function which will be calle dwhen the file copy is complete
        /// </summary>
        public static void CallBackAfterFileCopied(IAsyncResult result)
        {
        }
    }

    public class restore {
        /// <summary>
        /// Stores a path, a playback position as a float and whether playback was running,
        /// unchanged; all three stay settable afterwards.
        /// </summary>
        public restore(string path, float pos, bool play) {
            Path = path;
            Position = pos;
            isPlaying = play;
        }
        public string Path { get; set; }
        public float Position { get; set; }
        public bool isPlaying { get; set; }
    }

    public class activeSong
    {
        /// <summary>
        /// Backing field for Item. Change it only through the Item setter, because that setter
        /// clears the old row's styling before replacing it.
        /// </summary>
        private ComponentOwl.BetterListView.BetterListViewItem item;

        /// <summary>
        /// Item is assigned through its setter, so the passed row is highlighted as soon as the
        /// tracker is built, while a null row is stored without styling.
        /// </summary>
        public activeSong(ComponentOwl.BetterListView.BetterListViewItem item, bool listbox1){
            Item = item;
            isListBox1 = listbox1;
        }

        /// <summary>
        /// Gets or sets the ListViewItem representing the song in-play
        /// </summary>
        public ComponentOwl.BetterListView.BetterListViewItem Item {
            get
            {
                return item;
            }
            set
            {
                // The reset must run before the field is overwritten, because updateHighlight
                // styles whatever item currently holds. Swapping these steps would reset the new
                // row and leave the old one highlighted.
                if (item != null){
                    updateHighlight(true); //If the ListViewItem isn't null we need to unhighlight the previous item
                }
                item = value;
                if (item != null){
                    updateHighlight(false); //If the ListViewItem isn't null highlight it
                }
            }
        }

        

        public bool isListBox1{
            get;
            set;
        }
        /// <summary>
        /// When reset is true, the row gets the default look: white background, black text and
        /// regular font. When it is false, the highlight colors from settings are applied. Both
        /// paths index sub-items 0 through 5, so item must be non-null and the row needs at least
        /// six columns.
        /// </summary>
        public void updateHighlight(bool reset){
            // Makes the row's colors apply across all of its sub-items instead of each sub-item
            // keeping its own.
            item.UseItemStyleForSubItems = true;
            if (!reset)
            {
                item.BackColor = Properties.Settings.Default.highlightBackColor;
                ((ComponentOwl.BetterListView.BetterListViewElementBase)item).ForeColor = Properties.Settings.Default.highlightForeColor;
                // Each call builds new Font objects from the saved font name and size, so changes
                // to those settings show on the next highlight or reset.
                if (Properties.Settings.Default.highlightBold)
                {
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[0]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Bold);
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[1]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Bold);
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[2]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Bold);
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[3]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Bold);
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[4]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Bold);

                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[5]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Bold);
                }
                else
                {
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[0]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[1]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[2]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[3]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[4]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                    ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[5]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                }

            }
            else
            {
                // The reset colors are fixed here rather than read from settings, so a row returns
                // to white with black text whatever highlight colors are chosen.
                item.BackColor = Color.White;
                ((ComponentOwl.BetterListView.BetterListViewElementBase)item).ForeColor = Color.Black;
                ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[0]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[1]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[2]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[3]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[4]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                ((ComponentOwl.BetterListView.BetterListViewElementBase)item.SubItems[5]).Font = new Font(Properties.Settings.Default.fontname, Properties.Settings.Default.fontsize, FontStyle.Regular);
                }
        }
    }
    /// <summary>
    /// Orders rows by the integer in sub-item 4, following that column's current sort direction.
    /// </summary>
    class NumericItemComparer : ComponentOwl.BetterListView.BetterListViewItemComparer
    {
        /// <summary>
        /// The direction is read from itemA's list view, so itemA must belong to a view with at
        /// least five columns.
        /// </summary>
        public override int Compare(ComponentOwl.BetterListView.BetterListViewItem itemA, ComponentOwl.BetterListView.BetterListViewItem itemB)
        {
            // If one of the items is null, there's nothing to do
            if ((itemA != null) && (itemB != null))
            {
                // Get the item values
                int valA = Convert.ToInt32(itemA.SubItems[4].Text);
                // Convert.ToInt32 throws FormatException when the text is not a whole number, and
                // it turns a null string into 0.
                int valB = Convert.ToInt32(itemB.SubItems[4].Text);

                int resA = 1, resB = 0;

                    // Sort them based on the column sort order

                    if (itemA.ListView.Columns[4].SortOrder == ComponentOwl.BetterListView.BetterListViewSortOrder.Ascending)
                    {
                        // Each flag is 0 for the side that should sort first and 1 otherwise, and
                        // the result compares resA with resB. In ascending order, A=3 and B=7 give
                        // resA 0 and resB 1, so the result is -1 and 3 comes first. A=7 and B=3
                        // give 1.
                        resA = (valA < valB ? 0 : 1);
                        resB = (valA > valB ? 0 : 1);
                    }
                    else
                    {
                        // Descending mirrors the ascending case. Here A=3 and B=7 gives resA 1 and
                        // resB 0, so the result is 1 and the higher number comes first.
                        resA = (valA > valB ? 0 : 1);
                        resB = (valA < valB ? 0 : 1);
                    }

                // Return the appropriate comparison method
                int result = resA.CompareTo(resB);
                // Equal values leave both flags at 1, so the result is 0 and the base comparer
                // decides. A null item also goes straight to the base comparer.
                if (result != 0)
                    return result;
            }

            // Return the comparison with the item index
            return base.Compare(itemA, itemB);
        }
    }
}
