using System;
using System.Windows.Forms;

namespace REAL_Shuffle_Player
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class About : Form
    {
        private PictureBox pictureBox1;
        private Label nameLabel;
        private Label versionLabel;
        private Button okButton;

        public About()
        {
            InitializeComponent();
            // Application.ProductVersion comes from the assembly's version attributes, so this
            // label follows the build without editing the form.
            versionLabel.Text = "Version " + Application.ProductVersion;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.pictureBox1.Image = Properties.Resources.aboutdefault;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.nameLabel.Location = new System.Drawing.Point(56, 12);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "REAL Shuffle Player";
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(56, 34);
            this.versionLabel.Name = "versionLabel";
            this.okButton.Location = new System.Drawing.Point(177, 64);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(264, 99);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "REAL Shuffle Player";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
