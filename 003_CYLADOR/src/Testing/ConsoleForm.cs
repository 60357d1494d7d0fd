using System;
using System.Windows.Forms;

namespace CYLADOR.Testing
{
    /// <summary>
    /// Test aid opened from the Testing menu: a window that shows the lines written with
    /// <see cref="Println"/>. Closing it only hides it, so earlier lines stay.
    /// </summary>
    public class ConsoleForm : Form
    {
        private static ConsoleForm _console;
        private TextBox _textBox;

        public ConsoleForm()
        {
            _textBox = new TextBox();
            _textBox.Multiline = true;
            _textBox.ReadOnly = true;
            _textBox.ScrollBars = ScrollBars.Both;
            _textBox.WordWrap = false;
            _textBox.Dock = DockStyle.Fill;
            _textBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            Controls.Add(_textBox);
            Text = "Console";
            Size = new System.Drawing.Size(600, 400);
            FormClosing += delegate (object sender, FormClosingEventArgs e)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        /// <summary>
        /// The one console window; it is created on first use.
        /// </summary>
        public static ConsoleForm Console
        {
            get
            {
                if (_console == null || _console.IsDisposed)
                {
                    _console = new ConsoleForm();
                }
                return _console;
            }
        }

        public static void Println(string line)
        {
            Console._textBox.AppendText(line + Environment.NewLine);
        }
    }
}
