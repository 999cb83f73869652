/*
 * Shows an object's properties in a docked PropertyGrid inside a tool window, with an optional
 * message box docked above it. The constructor builds the controls first, then loads the object
 * and the window title.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXSATO.Defines {
	/// <summary>
	/// Displays the fields and values of an Object
	/// in a PropertyGrid
	/// </summary>
	public class ObjectViewForm : System.Windows.Forms.Form {
		private System.Windows.Forms.PropertyGrid pgObjectView;
		private System.Windows.Forms.TextBox tbMessage;
		private System.ComponentModel.Container components = null;

        public ObjectViewForm(object viewObject, string message) {
			InitializeComponent();
            // A null object leaves the grid empty and keeps the default title.
            if (viewObject != null) {
                this.pgObjectView.SelectedObject = viewObject;
                this.Text = viewObject.GetType().ToString();
            }
            if (message != null && message != "") {
				this.tbMessage.Text = message;
			} else {
				// Null or empty text hides the box, so the Fill-docked grid takes the whole client
				// area.
				this.tbMessage.Visible = false;
			}
		}
		public ObjectViewForm(object viewObject) : this(viewObject, null) { }

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.pgObjectView = new System.Windows.Forms.PropertyGrid();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // pgObjectView
            // 
            this.pgObjectView.CommandsVisibleIfAvailable = true;
            this.pgObjectView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgObjectView.LargeButtons = false;
            this.pgObjectView.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgObjectView.Location = new System.Drawing.Point(0, 20);
            this.pgObjectView.Name = "pgObjectView";
            this.pgObjectView.Size = new System.Drawing.Size(320, 308);
            this.pgObjectView.TabIndex = 0;
            this.pgObjectView.Text = "[PropertyGrid]";
            this.pgObjectView.ViewBackColor = System.Drawing.SystemColors.Window;
            this.pgObjectView.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // tbMessage
            // 
            this.tbMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbMessage.Location = new System.Drawing.Point(0, 0);
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new System.Drawing.Size(320, 20);
            this.tbMessage.TabIndex = 1;
            this.tbMessage.Text = "";
            // 
            // ObjectViewForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(320, 328);
            this.Controls.Add(this.pgObjectView);
            this.Controls.Add(this.tbMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectViewForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[ObjectViewForm]";
            this.ResumeLayout(false);

		}
	}
}
