/*
 * Hosts the project tree: a TreeView whose nodes are IXSATOTreeNode subclasses. It shares one
 * static ImageList with every node, so the composite icons the nodes paint are available to all
 * tree views. AddNode inserts nodes and applies the view's disabled flag. The other public methods
 * walk the node hierarchy recursively to set or clear IXSATONodeState flags, refresh texts, or
 * collect device nodes in depth-first pre-order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace IXSATO.Defines
{
	/// <summary>
	/// Zweck: Klasse zur Darstellung eines Projekts als hierarchischer Baum
	/// </summary>
	public class IXSATOTreeView : System.Windows.Forms.TreeView
	{
		#region member variables
		/// <summary>
		/// Static and shared by every tree view and by the node classes' image caches; its 21x16
		/// size matches the composites they draw.
		/// </summary>
		public static ImageList IXSATOImageList = initIXSATOImageList();
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Remembered so that nodes added later while disabled get the Deactivated flag too.
		/// </summary>
		private bool isDisabled;
		#endregion // member variables

		#region initialization
		private static ImageList initIXSATOImageList()
		{
			ImageList list = new ImageList();
			list.ImageSize = new System.Drawing.Size(21,16);
			return list;
		}
		#endregion //initialization

		/// <summary>
		/// Designer path: registers the view with the container and uses the fixed name
		/// auto-initialized.
		/// </summary>
		public IXSATOTreeView(IContainer container) :this("auto-initialized")
		{
			container.Add(this);
		}
		
		public IXSATOTreeView(String name): base()
		{
			InitializeComponent();
			// Name becomes, e.g., IXSATOTreeView{Devices} for the argument Devices.
			this.Name = typeof(IXSATOTreeView).Name + "{" + name + "}";
			this.ImageList = IXSATOImageList;
			this.isDisabled = false;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region initialization

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ShowRootLines = false;
		}
		#endregion // initialization
		#region public interface
		/// <summary>
		/// A null parent replaces the whole tree: all existing root nodes are removed and node
		/// becomes the only root. The Deactivated flag is set or cleared on node only, not on its
		/// children.
		/// </summary>
		public void AddNode(IXSATOTreeNode parentNode, IXSATOTreeNode node)
		{
			// do not add null
			if(node == null) return;
			
			//handle deactivated
			if(this.isDisabled == true) node.NodeState |= IXSATONodeState.Deactivated;
			else						node.NodeState &= ~IXSATONodeState.Deactivated;	
			
			if(parentNode == null)
			{
				this.Nodes.Clear();
				this.Nodes.Add(node);
			}
			else
			{
				parentNode.Nodes.Add(node);
			}
		}
		/// <summary>
		/// isDisabled is set before the walk so that nodes added afterwards through AddNode match.
		/// </summary>
		public void DisableNodes()
		{
			this.isDisabled = true;
			this.setEnabledRecursive(this.Nodes, false);
		}
		public void EnableNodes()
		{
			this.isDisabled = false;
			this.setEnabledRecursive(this.Nodes, true);
		}

		/// <summary>
		/// Sets Marked on this node only; a null node throws.
		/// </summary>
		public void MarkNode(IXSATOTreeNode node)
		{
			node.NodeState |= IXSATONodeState.Marked;
		}
		public void UnmarkNodes()
		{
			this.unmarkRecursive(this.Nodes);
		}
		/// <summary>
		/// Clears only Online, NoAccess, WrongDevice and WrongProperties; the routing, project,
		/// marked and deactivated flags are kept.
		/// </summary>
		public void ResetNodeStates()
		{
			this.resetStateRecursive(this.Nodes);
		}
		//set node texts depending on parameter
		public void UpdateNodeTexts(bool showAddress,bool showSignature)
		{
			updateTextsRecursive(this.Nodes,showAddress,showSignature);
		}

		//override for the case the node texts stay unchanged
		public void UpdateNodeTexts()
		{
			updateTextsRecursive(this.Nodes);
		}

		/// <summary>
		/// The result is in depth-first pre-order: a parent device node comes before its
		/// descendants.
		/// </summary>
		public IXSATODeviceNode[] GetAllDeviceNodes()
		{
			ArrayList deviceNodeList = new ArrayList();
			this.getDeviceNodesRecursive(this.Nodes, deviceNodeList);
			return (IXSATODeviceNode[])deviceNodeList.ToArray(typeof(IXSATODeviceNode));
		}
		/// <summary>
		/// Filters the full pre-order list, so the result keeps that order.
		/// </summary>
		public IXSATODeviceNode[] GetDeviceNodesByDevice(IXSATODevice device)
		{
			IXSATODeviceNode[] allNodes = this.GetAllDeviceNodes();
			ArrayList devFiltNodeList = new ArrayList();
			foreach(IXSATODeviceNode node in allNodes)
			{
				if(node.Device == device) devFiltNodeList.Add(node);
			}
			return (IXSATODeviceNode[])devFiltNodeList.ToArray(typeof(IXSATODeviceNode));
		}
		/// <summary>
		/// Uses string equality, so the match is case-sensitive; nodes without a device are
		/// skipped.
		/// </summary>
		public IXSATODeviceNode[] GetDeviceNodesBySignature(String signature)
		{
			IXSATODeviceNode[] allNodes = this.GetAllDeviceNodes();
			ArrayList devFiltNodeList = new ArrayList();
			foreach(IXSATODeviceNode node in allNodes)
			{
				if(node.Device != null && node.Device.Signature == signature) devFiltNodeList.Add(node);
			}
			return (IXSATODeviceNode[])devFiltNodeList.ToArray(typeof(IXSATODeviceNode));
		}
		/// <summary>
		/// Includes rootNode itself when it is a device node, then its descendants; rootNode must
		/// not be null.
		/// </summary>
		public IXSATODeviceNode[] GetDeviceNodesByRoot(IXSATOTreeNode rootNode)
		{
			ArrayList deviceNodeList = new ArrayList();
			if(rootNode is IXSATODeviceNode) deviceNodeList.Add(rootNode);
			this.getDeviceNodesRecursive(rootNode.Nodes, deviceNodeList);
			return (IXSATODeviceNode[])deviceNodeList.ToArray(typeof(IXSATODeviceNode));
		}
		#endregion public interface
		public override string ToString()
		{
			return typeof(IXSATOTreeView).Name + "{" + this.Name + "}";
		}
		
		#region privat methods
		/// <summary>
		/// Recursion stops at nodes that are not IXSATOTreeNode, so their children are left
		/// unchanged.
		/// </summary>
		private void setEnabledRecursive(TreeNodeCollection nodes, bool enable)
		{
			foreach(TreeNode node in nodes)
				if(node is IXSATOTreeNode)
				{
					IXSATOTreeNode ixsatoNode = (IXSATOTreeNode)node;
					if(enable) ixsatoNode.NodeState &= ~IXSATONodeState.Deactivated;
					else ixsatoNode.NodeState |= IXSATONodeState.Deactivated;

					setEnabledRecursive(ixsatoNode.Nodes, enable);
				}
		}
		private void unmarkRecursive(TreeNodeCollection nodes)
		{
			foreach(TreeNode node in nodes)
				if(node is IXSATOTreeNode)
				{
					IXSATOTreeNode ixsatoNode = (IXSATOTreeNode)node;
					ixsatoNode.NodeState &= ~IXSATONodeState.Marked;
					unmarkRecursive(ixsatoNode.Nodes);
				}
		}
		private void resetStateRecursive(TreeNodeCollection nodes)
		{
			foreach(TreeNode node in nodes)
				if(node is IXSATOTreeNode)
				{
					IXSATOTreeNode ixsatoNode = (IXSATOTreeNode)node;
					ixsatoNode.NodeState &= ~IXSATONodeState.Online;
					ixsatoNode.NodeState &= ~IXSATONodeState.NoAccess;
					ixsatoNode.NodeState &= ~IXSATONodeState.WrongDevice;
					ixsatoNode.NodeState &= ~IXSATONodeState.WrongProperties;

					resetStateRecursive(ixsatoNode.Nodes);
				}
		}
		/// <summary>
		/// Device nodes receive and store the new switches; other nodes only rebuild their text.
		/// </summary>
		private void updateTextsRecursive(TreeNodeCollection nodes,bool showAddress, bool showSignature)
		{
			foreach(TreeNode node in nodes)
				if(node is IXSATOTreeNode)
				{
					IXSATOTreeNode ixsatoNode = (IXSATOTreeNode)node;
					if(ixsatoNode is IXSATODeviceNode)
					{
						IXSATODeviceNode devNode = (IXSATODeviceNode)node;
						devNode.SetText(showAddress, showSignature);
					}
					else
					{
						ixsatoNode.SetText();
					}
					updateTextsRecursive(ixsatoNode.Nodes,showAddress,showSignature);
				}
		}
		/// <summary>
		/// Refreshes every node with its current settings, so device nodes keep their stored
		/// address and signature switches.
		/// </summary>
		private void updateTextsRecursive(TreeNodeCollection nodes)
		{
			foreach(TreeNode node in nodes)
				if(node is IXSATOTreeNode)
				{
					IXSATOTreeNode ixsatoNode = (IXSATOTreeNode)node;
					ixsatoNode.SetText();
					updateTextsRecursive(ixsatoNode.Nodes);
				}
		}
		private void getDeviceNodesRecursive(TreeNodeCollection nodes, ArrayList deviceNodeList)
		{
			foreach(TreeNode node in nodes)
			{
				if(node is IXSATODeviceNode) deviceNodeList.Add(node);
				// Descends into every node, not only IXSATOTreeNode, so device nodes under plain
				// TreeNodes are found too.
				this.getDeviceNodesRecursive(node.Nodes, deviceNodeList);
			}
		}
		#endregion //privat methods
	}
}
