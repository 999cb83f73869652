using System;
using System.IO;
using System.Windows.Forms;

namespace DranoNor
{
    /// <summary>
    /// Asks for one line of text. Folder and registry key input may hold several levels
    /// separated by '\', file input is a single file name.
    /// </summary>
    public class InputBox : Form
    {
        /// <summary>
        /// Decides which characters buttonOK_Click rejects.
        /// </summary>
        public enum InputTyp { FolderInput, FileInput, RegistryKeyInput, StringInput }

        private InputTyp inputTyp;
        private Label labelPrompt;
        private TextBox textBoxInput;
        private Button buttonOK;
        private Button buttonCancel;

        public InputBox(string caption, string prompt, InputTyp typ)
        {
            InitializeComponent();
            this.Text = caption;
            this.labelPrompt.Text = prompt;
            this.inputTyp = typ;
        }

        /// <summary>
        /// The text entered, without surrounding blanks.
        /// </summary>
        public string InputText
        {
            // The text is trimmed on every read, so validation and the caller see the same text.
            get { return textBoxInput.Text.Trim(); }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            char[] invalid;
            // Path characters allow '\', so folder and registry key input may name several levels.
            // StringInput checks nothing.
            switch (inputTyp)
            {
                case InputTyp.FileInput:
                    invalid = Path.GetInvalidFileNameChars();
                    break;
                case InputTyp.FolderInput:
                case InputTyp.RegistryKeyInput:
                    invalid = Path.GetInvalidPathChars();
                    break;
                default:
                    invalid = new char[0];
                    break;
            }
            // A file name may not contain '\', so it cannot point into a subfolder.
            if (InputText.IndexOfAny(invalid) >= 0 || (inputTyp == InputTyp.FileInput && InputText.IndexOf('\\') >= 0))
            {
                // The dialog stays open with the text selected. DialogResult is set only when the
                // input passes.
                Tools.ShowMessageBox("Invalid characters in '" + InputText + "'", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxInput.SelectAll();
                textBoxInput.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// OK has no DialogResult of its own, so the click handler can refuse the input. Cancel and
        /// Escape close with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPrompt = new Label();
            this.textBoxInput = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelPrompt.Location = new System.Drawing.Point(12, 9);
            this.labelPrompt.Size = new System.Drawing.Size(320, 20);
            this.labelPrompt.Name = "labelPrompt";
            this.textBoxInput.Location = new System.Drawing.Point(12, 32);
            this.textBoxInput.Size = new System.Drawing.Size(320, 20);
            this.textBoxInput.Name = "textBoxInput";
            this.buttonOK.Location = new System.Drawing.Point(176, 64);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(257, 64);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(344, 99);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.textBoxInput);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
