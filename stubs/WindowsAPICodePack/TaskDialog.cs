// Stand-in for the Windows API Code Pack task dialog: a modal WinForms dialog built from the
// properties below. Not the real library.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum TaskDialogStandardIcon { None, Warning, Error, Information }

    [Flags]
    public enum TaskDialogStandardButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8 }

    public enum TaskDialogResult { None, Ok, Yes, No, Cancel }

    public class TaskDialogCommandLink
    {
        public TaskDialogCommandLink(string name, string text, string instruction)
        {
            Name = name;
            Text = text;
            Instruction = instruction;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string Instruction { get; set; }
        public bool UseElevationIcon { get; set; }
        public event EventHandler Click;

        internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class TaskDialog
    {
        /// <summary>
        /// This is the fixed client width in pixels, so the window only grows in height and every
        /// label wraps inside it, whereas the native task dialog works out its own width.
        /// </summary>
        const int W = 460;
        Form form;

        public string Caption { get; set; }
        public string InstructionText { get; set; }
        public string Text { get; set; }
        public string FooterText { get; set; }
        public TaskDialogStandardIcon Icon { get; set; }
        public TaskDialogStandardIcon FooterIcon { get; set; }
        public TaskDialogStandardButtons StandardButtons { get; set; }
        public bool Cancelable { get; set; }
        public List<TaskDialogCommandLink> Controls { get; } = new List<TaskDialogCommandLink>();

        // Builds the form anew on each call and shows it modally.
        public TaskDialogResult Show()
        {
            using (form = new Form())
            {
                Form f = form;
                f.Text = Caption ?? "";
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.MaximizeBox = f.MinimizeBox = f.ShowInTaskbar = false;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.BackColor = Color.White;

                int x = 12, y = 12;
                Image icon = Picture(StandardIcon(Icon), 32);
                if (icon != null)
                {
                    f.Controls.Add(new PictureBox { Image = icon, Bounds = new Rectangle(12, 12, 32, 32) });
                    x = 56;
                }
                y = AddLabel(f, InstructionText, new Font(f.Font.FontFamily, f.Font.Size + 3, FontStyle.Bold), Color.DarkBlue, x, y);
                y = AddLabel(f, Text, f.Font, Color.Black, x, y);
                foreach (TaskDialogCommandLink link in Controls)
                {
                    Button b = new Button
                    {
                        Name = link.Name,
                        Text = link.Text + "\n" + link.Instruction,
                        TextAlign = ContentAlignment.MiddleLeft,
                        FlatStyle = FlatStyle.Flat,
                        Bounds = new Rectangle(x, y, W - x - 12, 48)
                    };
                    b.FlatAppearance.BorderColor = Color.LightSteelBlue;
                    if (link.UseElevationIcon)
                    {
                        b.Image = Picture(SystemIcons.Shield, 16);
                        b.ImageAlign = ContentAlignment.MiddleLeft;
                        b.TextImageRelation = TextImageRelation.ImageBeforeText;
                    }
                    b.Click += delegate { link.RaiseClick(); };
                    f.Controls.Add(b);
                    y += 52;
                }

                // Grey area with the standard buttons (right-aligned) and the footer.
                Panel bottom = new Panel { BackColor = SystemColors.Control, Location = new Point(0, y + 4), Width = W };
                TaskDialogStandardButtons set = StandardButtons;
                if (set == TaskDialogStandardButtons.None && Controls.Count == 0)
                    set = TaskDialogStandardButtons.Ok;
                int bx = W - 12;
                foreach (TaskDialogStandardButtons s in new[] { TaskDialogStandardButtons.Cancel, TaskDialogStandardButtons.No,
                    TaskDialogStandardButtons.Yes, TaskDialogStandardButtons.Ok })
                {
                    if ((set & s) == 0) continue;
                    bx -= 86;
                    Button b = new Button
                    {
                        Name = s.ToString(),
                        Text = s == TaskDialogStandardButtons.Ok ? "OK" : s.ToString(),
                        Bounds = new Rectangle(bx, 10, 80, 26),
                        DialogResult = s == TaskDialogStandardButtons.Ok ? DialogResult.OK
                            : s == TaskDialogStandardButtons.Yes ? DialogResult.Yes
                            : s == TaskDialogStandardButtons.No ? DialogResult.No : DialogResult.Cancel
                    };
                    if (s == TaskDialogStandardButtons.Cancel) f.CancelButton = b;
                    bottom.Controls.Add(b);
                }
                int by = bx < W - 12 ? 46 : 0;
                if (!string.IsNullOrEmpty(FooterText))
                {
                    bottom.Controls.Add(new Label { BorderStyle = BorderStyle.Fixed3D, Bounds = new Rectangle(0, by, W, 2) });
                    int fx = 12;
                    Image footerImage = Picture(StandardIcon(FooterIcon), 16);
                    if (footerImage != null)
                    {
                        bottom.Controls.Add(new PictureBox { Image = footerImage, Bounds = new Rectangle(12, by + 10, 16, 16) });
                        fx = 34;
                    }
                    by = AddLabel(bottom, FooterText, f.Font, Color.Black, fx, by + 10);
                }
                bottom.Height = by;
                f.Controls.Add(bottom);
                f.ClientSize = new Size(W, y + 4 + by);

                // Esc and the X give Cancel; without a Cancel button only when Cancelable.
                if ((set & TaskDialogStandardButtons.Cancel) == 0)
                {
                    if (Cancelable)
                    {
                        f.KeyPreview = true;
                        f.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) f.Close(); };
                    }
                    else
                        f.ControlBox = false;
                }

                DialogResult r = f.ShowDialog();
                form = null;
                return r == DialogResult.OK ? TaskDialogResult.Ok
                    : r == DialogResult.Yes ? TaskDialogResult.Yes
                    : r == DialogResult.No ? TaskDialogResult.No : TaskDialogResult.Cancel;
            }
        }

        // Ends Show() with Cancel; the window is hidden at once (e.g. before a handler opens another dialog).
        public void Close()
        {
            if (form == null) return;
            form.DialogResult = DialogResult.Cancel;
            form.Hide();
        }

        static int AddLabel(Control parent, string s, Font font, Color color, int x, int y)
        {
            if (string.IsNullOrEmpty(s)) return y;
            int w = W - x - 12;
            Size size = TextRenderer.MeasureText(s, font, new Size(w - 8, 0), TextFormatFlags.WordBreak);
            parent.Controls.Add(new Label { Text = s, Font = font, ForeColor = color, Bounds = new Rectangle(x, y, w, size.Height + 4) });
            return y + size.Height + 12;
        }

        static Icon StandardIcon(TaskDialogStandardIcon icon)
        {
            return icon == TaskDialogStandardIcon.Warning ? SystemIcons.Warning
                : icon == TaskDialogStandardIcon.Error ? SystemIcons.Error
                : icon == TaskDialogStandardIcon.Information ? SystemIcons.Information : null;
        }

        static Image Picture(Icon icon, int size)
        {
            return icon == null ? null : new Bitmap(icon.ToBitmap(), size, size);
        }
    }
}
