using System;
using System.Windows.Forms;

namespace DranoNor
{
    /// <summary>
    /// Shows who created the add-in, when, and its ID.
    /// </summary>
    public class InfoBox : Form
    {
        private Label labelText;
        private Button buttonOK;

        public InfoBox(string creator, DateTime creationDate, string id)
        {
            this.labelText = new Label();
            this.buttonOK = new Button();
            this.labelText.Location = new System.Drawing.Point(12, 12);
            this.labelText.Size = new System.Drawing.Size(360, 60);
            this.labelText.Name = "labelText";
            // The date uses the current culture's default format, and the tabs line the three
            // values up in the label.
            this.labelText.Text = "Creator:\t" + creator + "\nCreated:\t" + creationDate.ToString() + "\nID:\t" + id;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(297, 80);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            // Enter presses OK through AcceptButton. No CancelButton is set, so Escape does not
            // close this dialog.
            this.AcceptButton = this.buttonOK;
            // A width of 384 leaves 12 px to the right of both the label (12 + 360) and the button
            // (297 + 75).
            this.ClientSize = new System.Drawing.Size(384, 115);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AddIn info";
        }
    }
}
