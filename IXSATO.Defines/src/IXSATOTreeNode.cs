/*
 * An abstract base for the project tree's nodes. It holds a bit-flag NodeState and a node type;
 * subclasses supply the name and the icon logic. Assigning a different NodeState calls the
 * subclass's setGUI, which in the subclasses shown chooses a state symbol and then calls
 * setCommonGUI for colors and SetText for the label. Each node gets its own context menu.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using IXSATO.CodeRevision;

namespace IXSATO.Defines
{
	public abstract class IXSATOTreeNode : TreeNode
	{
		public System.Windows.Forms.ContextMenu IXSATOContextMenu = null;
		protected	IXSATONodeState  nodeState;
		protected   IXSATONodeType	  nodeType;
	
		/// <summary>
		/// Indexed by IXSATOStateSymbol; the order of the entries must match that enum. Each is
		/// drawn 5 pixels wide beside a node icon.
		/// </summary>
		static protected System.Drawing.Bitmap[] stateImages =
		{
			new System.Drawing.Bitmap(typeof(IXSATOTreeNode),"ST_LINK.bmp"),
			new System.Drawing.Bitmap(typeof(IXSATOTreeNode),"ST_NOPROJECT.bmp"),
			new System.Drawing.Bitmap(typeof(IXSATOTreeNode),"ST_NONE.bmp")
		};
		//********************* Properties **************************
        public  IXSATONodeState NodeState
        {
			get { return this.nodeState; }
			set 
			{ 
				// Redraws only on a real change, so assigning the current state again does
				// nothing.
				if (this.nodeState != value)
				{
					this.nodeState = value; 
					this.setGUI();
				}
			}
		}
		public IXSATONodeType NodeType
		{
			get { return this.nodeType; }
		}
		//********************* Methods *************************
		public IXSATOTreeNode():base()
		{
			this.IXSATOContextMenu = new ContextMenu();
			// setGUI is not called here; subclasses call it in their own constructors after
			// setting their type fields.
			this.nodeState = IXSATONodeState.Standard;
		}
        public void SetText()
		{
			String newText = this.GetName();
			
			// Assigns only when the text differs, so repeated setGUI calls leave an unchanged
			// label alone.
			if (this.Text != newText)
			{
				this.Text = newText;
			}
		}
        public abstract String GetName();
        protected abstract void setGUI();
		protected void setCommonGUI()
		{



			/************  colors for the text  and background ************/
			if ((this.nodeState & IXSATONodeState.Marked) == IXSATONodeState.Marked)
			{				
				this.BackColor = System.Drawing.Color.Gold;		
			}
			else 
			{
				this.BackColor = System.Drawing.SystemColors.Window;			
			}
			this.ForeColor = System.Drawing.SystemColors.ControlText;		

			// Priority by order, lowest first: Online, NoRouting, NoAccess or WrongDevice,
			// ToDelete or AddNew, Deactivated. For example, Online together with NoAccess shows
			// red.
			if ((this.nodeState & IXSATONodeState.Online) == IXSATONodeState.Online)
			{
				this.ForeColor = Color.Green;			
			}
			if ((this.nodeState & IXSATONodeState.NoRouting) == IXSATONodeState.NoRouting)
			{
				this.ForeColor = Color.Gray;			
			}
			if ((this.nodeState & IXSATONodeState.NoAccess) == IXSATONodeState.NoAccess)
			{
				this.ForeColor = Color.Red;
			}
			if ((this.nodeState & IXSATONodeState.WrongDevice) == IXSATONodeState.WrongDevice)
			{
				this.ForeColor = Color.Red;
			}
			if ((this.nodeState & IXSATONodeState.ToDelete) == IXSATONodeState.ToDelete)
			{
				this.ForeColor = Color.Blue;
			}
			if ((this.nodeState & IXSATONodeState.AddNew) == IXSATONodeState.AddNew)
			{
				this.ForeColor = Color.Blue;
			}
			if ((this.nodeState & IXSATONodeState.Deactivated) == IXSATONodeState.Deactivated)
			{
				this.ForeColor = Color.Gray;
			}
		}
	}
}
