using System;
using System.Windows.Forms;

namespace REAL_Shuffle_Player
{
    /// <summary>
    /// Asks for the name of a playlist. Form1 shows it modeless and learns the answer in its
    /// FormClosing handler, which hides the dialog instead of closing it, so the same instance is
    /// shown again for the next name.
    /// </summary>
    public class Dialog : Form
    {
        public TextBox textBox1;
        private Label label1;
        private Button okButton;
        private Button cancelButton;
        private bool cancelled = true;

        public Dialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name typed in, or "Cancel" when the dialog was cancelled or closed with X.
        /// </summary>
        public string GetName()
        {
            return cancelled ? "Cancel" : textBox1.Text;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            cancelled = false;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            cancelled = true;
            Close();
        }

        // Each showing starts as cancelled, so only OK gives a name.
        private void Dialog_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                cancelled = true;
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            resources.ApplyResources(this.label1, "label1");
            this.textBox1.Location = new System.Drawing.Point(15, 32);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(300, 20);
            this.okButton.Location = new System.Drawing.Point(159, 64);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(240, 64);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(330, 100);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "REAL Shuffle Player";
            this.VisibleChanged += new System.EventHandler(this.Dialog_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
