using System.Windows.Forms;

namespace DevDiaryControls.Common
{
    /// <summary>
    /// Modal input box, shown by the constructor; Result holds the typed text ("" when cancelled).
    /// </summary>
    public class Prompt
    {
        /// <summary>
        /// Cancel and OK with an empty box both leave "", so callers can't tell them apart.
        /// </summary>
        public string Result { get; set; } = "";

        public Prompt(string text, string caption, bool isPassword)
        {
            using (Form form = new Form())
            {
                form.Width = 360;
                form.Height = 160;
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                Label label = new Label() { Left = 12, Top = 12, Width = 320, Text = text };
                TextBox textBox = new TextBox() { Left = 12, Top = 40, Width = 320, UseSystemPasswordChar = isPassword };
                Button ok = new Button() { Text = "OK", Left = 176, Top = 76, Width = 75, DialogResult = DialogResult.OK };
                Button cancel = new Button() { Text = "Cancel", Left = 257, Top = 76, Width = 75, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
                // Enter presses OK and Esc presses Cancel.
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // ShowDialog blocks the constructor until the box closes; the form is disposed
                // right after.
                if (form.ShowDialog() == DialogResult.OK)
                    Result = textBox.Text ?? "";
            }
        }
    }
}
