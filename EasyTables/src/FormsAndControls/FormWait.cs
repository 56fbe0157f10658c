/*
 * Shows a small message window that stays on top and has no close box while the program works. One
 * static field holds the single window, so ShowWaitForm replaces any open one and CloseWaitForm
 * removes it.
 */
#region NAMESPACES

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace FormsAndControls
{
    /// <summary>
    /// A small window that says to wait.
    /// </summary>
    public class FormWait : Form
    {
        #region PRIVATE FIELD DATA MEMEBERS

        private static FormWait propForm = null;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormWait(string text)
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = text;
            Controls.Add(label);
            ClientSize = new Size(300, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            TopMost = true;
        }

        #region Methods

        /// <summary>
        /// Shows the window with a text.
        /// </summary>
        public static void ShowWaitForm(string text)
        {
            CloseWaitForm();
            propForm = new FormWait(text);
            propForm.Show();
            // Refresh paints the label now and DoEvents runs pending messages, so the window
            // appears before the caller's long work blocks the thread.
            propForm.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        public static void CloseWaitForm()
        {
            if (propForm != null)
            {
                propForm.Close();
                propForm.Dispose();
                // Cleared so that a second call finds nothing to close.
                propForm = null;
            }
        }

        #endregion
    }
}
