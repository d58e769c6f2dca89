/*
 * Lets the user pick the key for each of five global hotkeys, kept in a keys array that matches
 * the text boxes by index. Focusing a box shows a prompt, a key press stores that key's code, and
 * leaving a box shows the stored key again. OK copies the array into the settings in a fixed order
 * and saves.
 */
using System;
using System.Windows.Forms;

namespace REAL_Shuffle_Player
{
    /// <summary>
    /// Edits the five global hotkeys (each is Ctrl+Shift+key). OK saves them; Form1 registers
    /// them again when this form closes.
    /// </summary>
    public class Form2 : Form
    {
        private Label[] labels = new Label[5];
        private TextBox[] keyBoxes = new TextBox[5];
        /// <summary>
        /// Working copy of the hotkeys, in the same index order as keyBoxes and as the settings in
        /// the constructor and okButton_Click. Cancel throws it away.
        /// </summary>
        private Keys[] keys;
        private Label modifierLabel;
        private Button okButton;
        private Button cancelButton;

        public Form2()
        {
            // Must come first, because it creates the text boxes that the loop below fills. Before
            // it runs, keyBoxes holds only nulls.
            InitializeComponent();
            keys = new Keys[]
            {
                Properties.Settings.Default.NextGlobalHotkey,
                Properties.Settings.Default.PreviousGlobalHotkey,
                Properties.Settings.Default.PauseGlobalHotkey,
                Properties.Settings.Default.ChangePlaylistGlobalHotkey,
                Properties.Settings.Default.FavoritesGlobalHotkey
            };
            for (int i = 0; i < keyBoxes.Length; i++)
            {
                keyBoxes[i].Text = keys[i].ToString();
            }
        }

        private void keyBox_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).Text = Properties.Resources.Jetzt_Taste_drücken;
        }

        private void keyBox_Leave(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            // Shows the stored key again, so a box left without a key press loses the prompt text.
            // Array.IndexOf finds the box's slot.
            box.Text = keys[Array.IndexOf(keyBoxes, box)].ToString();
        }

        // The plain key code is kept; Ctrl and Shift are added when the hotkey is registered.
        private void keyBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            // Pressing a modifier alone does not end the capture, so the box keeps waiting for a
            // real key.
            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu)
            {
                return;
            }
            TextBox box = (TextBox)sender;
            keys[Array.IndexOf(keyBoxes, box)] = e.KeyCode;
            box.Text = e.KeyCode.ToString();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.NextGlobalHotkey = keys[0];
            Properties.Settings.Default.PreviousGlobalHotkey = keys[1];
            Properties.Settings.Default.PauseGlobalHotkey = keys[2];
            Properties.Settings.Default.ChangePlaylistGlobalHotkey = keys[3];
            Properties.Settings.Default.FavoritesGlobalHotkey = keys[4];
            Properties.Settings.Default.Save();
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.SuspendLayout();
            this.modifierLabel = new System.Windows.Forms.Label();
            this.modifierLabel.Location = new System.Drawing.Point(180, 12);
            this.modifierLabel.Name = "modifierLabel";
            this.modifierLabel.Size = new System.Drawing.Size(150, 20);
            resources.ApplyResources(this.modifierLabel, "modifierLabel");
            this.Controls.Add(this.modifierLabel);
            for (int i = 0; i < 5; i++)
            {
                this.labels[i] = new System.Windows.Forms.Label();
                this.labels[i].Location = new System.Drawing.Point(12, 38 + i * 28);
                this.labels[i].Name = "label" + i;
                this.labels[i].Size = new System.Drawing.Size(165, 20);
                resources.ApplyResources(this.labels[i], "label" + i);
                this.keyBoxes[i] = new System.Windows.Forms.TextBox();
                this.keyBoxes[i].Location = new System.Drawing.Point(180, 35 + i * 28);
                this.keyBoxes[i].Name = "keyBox" + i;
                this.keyBoxes[i].ReadOnly = true;
                this.keyBoxes[i].Size = new System.Drawing.Size(150, 20);
                this.keyBoxes[i].Enter += new System.EventHandler(this.keyBox_Enter);
                this.keyBoxes[i].Leave += new System.EventHandler(this.keyBox_Leave);
                this.keyBoxes[i].KeyDown += new System.Windows.Forms.KeyEventHandler(this.keyBox_KeyDown);
                this.Controls.Add(this.labels[i]);
                this.Controls.Add(this.keyBoxes[i]);
            }
            this.okButton = new System.Windows.Forms.Button();
            this.okButton.Location = new System.Drawing.Point(174, 182);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton = new System.Windows.Forms.Button();
            this.cancelButton.Location = new System.Drawing.Point(255, 182);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.ClientSize = new System.Drawing.Size(345, 217);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hotkeys";
            this.ResumeLayout(false);
        }
    }
}
