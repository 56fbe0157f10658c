/*
 * An input box with a prompt, a text field and OK and Cancel buttons. ShowDialog sets the title,
 * prompt and starting text, then shows the box modally, and UserInput holds the typed text after
 * it closes. When InputType is SaveListName, OK stays disabled until the text can serve as a file
 * name.
 */
#region NAMESPACES

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace FormsAndControls
{
    /// <summary>
    /// An input box.
    /// </summary>
    public class FormUserInput : FormStandard
    {
        #region PRIVATE FIELD DATA MEMEBERS

        /// <summary>
        /// Text by default, which keeps OK always enabled.
        /// </summary>
        private InputTypes propInputType = InputTypes.Text;
        private Label labelPrompt = new Label();
        private TextBox textInput = new TextBox();
        private Button buttonOk = new Button();
        private Button buttonCancel = new Button();

        #endregion

        /// <summary>What the input must be.</summary>
        public enum InputTypes
        {
            /// <summary>Any text.</summary>
            Text,
            /// <summary>A name that becomes a file name.</summary>
            SaveListName
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormUserInput()
        {
            labelPrompt.SetBounds(12, 12, 300, 20);
            textInput.SetBounds(12, 36, 300, 22);
            textInput.TextChanged += new EventHandler(textInput_TextChanged);
            buttonOk.SetBounds(156, 70, 75, 28);
            buttonOk.Text = ResourceStrings.Get(-121383602);
            // OK and Cancel carry their own DialogResult, so a click closes the modal box with
            // that result without a handler.
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.SetBounds(237, 70, 75, 28);
            buttonCancel.Text = ResourceStrings.Get(-121383448);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { labelPrompt, textInput, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(324, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        #region Properties

        /// <summary>What the input must be.</summary>
        public InputTypes InputType
        {
            get { return propInputType; }
            set { propInputType = value; }
        }

        /// <summary>The text that the user gave.</summary>
        public string UserInput
        {
            get { return textInput.Text; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the input box.
        /// </summary>
        /// <returns>OK or Cancel</returns>
        public DialogResult ShowDialog(IWin32Window owner, string title, string prompt, string text)
        {
            Text = title;
            labelPrompt.Text = prompt;
            textInput.Text = text;
            // Setting Text to the value it already holds raises no TextChanged, and InputType may
            // have changed since the last check, so the OK state is worked out here before
            // showing.
            textInput_TextChanged(null, null);
            return ShowDialog(owner);
        }

        /// <summary>OK is refused while the input doesn't fit its type.</summary>
        private void textInput_TextChanged(object sender, EventArgs e)
        {
            // For SaveListName, "report" enables OK, while "   " disables it because it is blank
            // after Trim. A name holding a character from Path.GetInvalidFileNameChars, such as
            // '/', also disables it.
            buttonOk.Enabled = propInputType != InputTypes.SaveListName ||
                               (textInput.Text.Trim() != string.Empty &&
                                textInput.Text.IndexOfAny(Path.GetInvalidFileNameChars()) == -1);
        }

        #endregion
    }
}
