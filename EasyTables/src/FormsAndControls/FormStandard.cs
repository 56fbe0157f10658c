#region NAMESPACES

using System;
using System.Windows.Forms;

#endregion

namespace FormsAndControls
{
    /// <summary>
    /// The base of the program's dialogs.
    /// </summary>
    public class FormStandard : Form
    {
        #region PRIVATE FIELD DATA MEMEBERS

        private bool propResizable = false;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormStandard()
        {
            StartPosition = FormStartPosition.CenterParent;
        }

        #region Events

        /// <summary>Handles the Enter key of the form.</summary>
        public delegate void EnterPressed();

        /// <summary>Raised when Enter is pressed in the form.</summary>
        public event EnterPressed OnEnterPressed;

        #endregion

        #region Properties

        /// <summary>
        /// True: the user can resize the form.
        /// </summary>
        public bool Resizable
        {
            get { return propResizable; }
            set
            {
                propResizable = value;
                // A fixed form uses the dialog border; a resizable one gets a sizable border.
                FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Closes the form with a result.
        /// </summary>
        /// <param name="result">The form's result</param>
        public void Close(DialogResult result)
        {
            // The result is set before closing so that ShowDialog returns it.
            DialogResult = result;
            Close();
        }

        /// <summary>
        /// Raises <see cref="OnEnterPressed"/> for the Enter key; an error of its handler goes to
        /// Application.ThreadException, as one of a click does (Mono calls this outside that handling).
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is taken only while a handler is subscribed. Otherwise it goes to the base
            // processing, so AcceptButton still works.
            if (keyData == Keys.Enter && OnEnterPressed != null)
            {
                try
                {
                    OnEnterPressed();
                }
                catch (Exception exception)
                {
                    Application.OnThreadException(exception);
                }
                // Returning true marks the key handled, so the base processing doesn't act on it
                // as well.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
    }
}
