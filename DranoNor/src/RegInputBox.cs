using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace DranoNor
{
    /// <summary>
    /// Asks for a registry value: its name and a string, binary (hex bytes as Tools.GetHexString
    /// shows them, e.g. "01 ab ff") or DWORD (decimal, or hex with "0x") value.
    /// </summary>
    public class RegInputBox : Form
    {
        public enum RegistryKeyType { TypString, TypBinary, TypDword }

        private RegistryKeyType keyType;
        private Label labelName;
        private Label labelValue;
        private TextBox textBoxName;
        private TextBox textBoxValue;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// These results are valid only after DialogResult.OK. Only the field for keyType is
        /// filled; the others keep these defaults.
        /// </summary>
        public string InputRegKeyName = "";
        public string InputString = "";
        public byte[] InputBinary = new byte[0];
        public int InputDword;

        public RegInputBox(RegistryKeyType typ)
        {
            InitializeComponent();
            keyType = typ;
            switch (typ)
            {
                case RegistryKeyType.TypBinary:
                    this.Text = "Binary value (" + Tools.TypeStrBinary + ")";
                    labelValue.Text = "Value (hex bytes, e.g. 01 ab ff):";
                    break;
                case RegistryKeyType.TypDword:
                    this.Text = "DWORD value (" + Tools.TypeStrDword + ")";
                    labelValue.Text = "Value (decimal or 0x hex):";
                    break;
                default:
                    this.Text = "String value (" + Tools.TypeStrString + ")";
                    labelValue.Text = "Value:";
                    break;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = textBoxName.Text.Trim();
            string value = textBoxValue.Text.Trim();
            try
            {
                switch (keyType)
                {
                    case RegistryKeyType.TypBinary:
                        List<byte> bytes = new List<byte>();
                        // Blanks separate the bytes, and repeated blanks are skipped. Each token
                        // is hex without "0x" and must fit a byte, so "01 ab ff" gives { 0x01,
                        // 0xAB, 0xFF } and "1ff" fails. An empty value gives an empty array.
                        foreach (string b in value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                            bytes.Add(byte.Parse(b, NumberStyles.HexNumber));
                        InputBinary = bytes.ToArray();
                        break;
                    case RegistryKeyType.TypDword:
                        // Hex input goes through uint so the full 32-bit range fits: "0xFFFFFFFF"
                        // becomes -1. Decimal input must lie within the int range.
                        InputDword = value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                            ? (int)uint.Parse(value.Substring(2), NumberStyles.HexNumber)
                            : int.Parse(value);
                        break;
                    default:
                        // The string value is stored untrimmed, unlike the name and the numeric
                        // values.
                        InputString = textBoxValue.Text;
                        break;
                }
            }
            catch (Exception)
            {
                // Any parse error keeps the dialog open. The name is stored only after the value
                // is accepted.
                Tools.ShowMessageBox("Invalid value '" + value + "'", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxValue.SelectAll();
                textBoxValue.Focus();
                return;
            }
            InputRegKeyName = name;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.labelValue = new Label();
            this.textBoxName = new TextBox();
            this.textBoxValue = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelName.Location = new System.Drawing.Point(12, 9);
            this.labelName.Size = new System.Drawing.Size(320, 18);
            this.labelName.Text = "Name:";
            this.textBoxName.Location = new System.Drawing.Point(12, 28);
            this.textBoxName.Size = new System.Drawing.Size(320, 20);
            this.textBoxName.Name = "textBoxName";
            this.labelValue.Location = new System.Drawing.Point(12, 56);
            this.labelValue.Size = new System.Drawing.Size(320, 18);
            this.textBoxValue.Location = new System.Drawing.Point(12, 75);
            this.textBoxValue.Size = new System.Drawing.Size(320, 20);
            this.textBoxValue.Name = "textBoxValue";
            this.buttonOK.Location = new System.Drawing.Point(176, 108);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(257, 108);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(344, 143);
            this.Controls.AddRange(new Control[] { labelName, textBoxName, labelValue, textBoxValue, buttonOK, buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegInputBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
