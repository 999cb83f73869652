/*
 * Wraps an IXSATOTreeView in a bordered panel so it can be placed as one user control. The tree
 * can be swapped through the TreeView property or replaced by a fresh empty one with ResetTree.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXSATO.Defines
{
	/// <summary>
	/// Zweck: Baumansicht zur Anzeige von hierarchischen Strukturen
	/// </summary>
	public class IXSATOViewControl : System.Windows.Forms.UserControl
	{
		private IXSATOTreeView treeView;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pFrame;
		private String name;

		//facet getter/setter methods
		public IXSATOTreeView TreeView 
		{
			// A null value is ignored and the current tree stays.
			set
			{
				this.initTree(value);
			}
			get
			{
				return this.treeView;
			}
		}


		#region constructors
		public IXSATOViewControl(IXSATOTreeView treeView,String name):base()
		{
			InitializeComponent();
			this.name = name;
			this.Name = typeof(IXSATOViewControl).Name + "{" + name + "}";
			this.pFrame.Name = "pFrame{" + name + "}";
			this.TreeView = treeView;
		}
		#endregion // constructors
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pFrame = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// pFrame
			// 
			this.pFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pFrame.BackColor = System.Drawing.SystemColors.Window;
			this.pFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pFrame.Location = new System.Drawing.Point(2, 2);
			this.pFrame.Name = "pFrame";
			this.pFrame.Size = new System.Drawing.Size(180, 470);
			this.pFrame.TabIndex = 0;
			// 
			// IXSATOViewControl
			// 
			this.Controls.Add(this.pFrame);
			this.Name = "IXSATOViewControl";
			this.Size = new System.Drawing.Size(184, 472);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// The new tree gets the name passed to the constructor, so its Name is built the same way
		/// as the first one.
		/// </summary>
		public void ResetTree()
		{
			this.initTree(new IXSATOTreeView(this.name));
		}
		public override string ToString()
		{
			return typeof(IXSATOViewControl).Name+"{"+this.Name+"}";
		}
		
		#region privat methods
		private void initTree(IXSATOTreeView treeView)
		{
			if(treeView == null) return;
			// Removes the previous tree from the panel so only one tree is shown.
			if(this.treeView!=null) this.pFrame.Controls.Remove(this.treeView);
			this.treeView = treeView;
			treeView.Location = new Point(2,2);
			// Fills the panel less an 8-pixel margin (172x462 for the default 180x470 panel) and,
			// anchored on all sides, resizes with it.
			treeView.Height = this.pFrame.Height - 8;
			treeView.Width = this.pFrame.Width -8;
			treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pFrame.Controls.Add(treeView);
		}
		#endregion // privat methods
	}
}
