/*
 * Builds a WinForms tree from an XMLData with a root "VarData" holding "Übersicht" and "Inhalt",
 * where "Inhalt" gets one child for each FileContent section that contains data. Every node
 * created is also kept in the flat list alNodes, so SelectNode and GetNode find a node by its
 * exact text without walking the tree. The constructor does all the building, so both lookups work
 * as soon as an instance exists.
 */
using System.Collections;


namespace IXSATO.VarData.Interpreter
{
	public class MyTree
	{
		/// <summary>
		/// Flat list of every created node in creation order: Übersicht, Inhalt, VarData, then the
		/// section nodes. Lookups scan it from the start, so the first node with matching text
		/// wins, and the root "VarData" can be found as well.
		/// </summary>
		ArrayList alNodes;		
		/// <summary>
		/// The TreeView that was filled; SelectNode needs it to change the selection.
		/// </summary>
		System.Windows.Forms.TreeView MyTreeTreeView;

		public MyTree(XMLData VDData,System.Windows.Forms.TreeView Tree)
		{
			// The result of CreateTree is discarded; it only ever returns true.
			CreateTree(VDData,Tree);
		}
		/// <summary>
		/// Clears the given TreeView first, so passing a view that is already filled replaces its
		/// content. BeginUpdate and EndUpdate bracket the whole build, so the view redraws only
		/// once.
		/// </summary>
		private bool CreateTree(XMLData VDData,System.Windows.Forms.TreeView Tree)
		{			
			MyTreeTreeView = Tree;
			alNodes = new ArrayList();
			MyTreeTreeView.Nodes.Clear();
			MyTreeTreeView.BeginUpdate();

			System.Windows.Forms.TreeNode tnMain = new System.Windows.Forms.TreeNode("VarData");
			System.Windows.Forms.TreeNode tnOverview = new System.Windows.Forms.TreeNode("Übersicht");
			System.Windows.Forms.TreeNode tnInhalt = new System.Windows.Forms.TreeNode("Inhalt");
			// Nodes are registered before they are attached; they join the tree only at the end of
			// the method.
			alNodes.Add(tnOverview);
			alNodes.Add(tnInhalt);
			alNodes.Add(tnMain);

			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.DeviceParam.Count >0)
			{
				// A section node is created only when its collection has entries, and the order of
				// these blocks is the order under "Inhalt". For example, data with only
				// DeviceParam and Shapes filled gives Inhalt > Parameter, Kurven.
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("Parameter");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.ParamTables.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("Parametertabellen");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.PowerStack.Data.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("EEPROM Leistungsteil");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.ControlDevice.Data.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("EEPROM Steuerkopf");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.ProjectData.Data.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("Projektdaten");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.Shapes.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("Kurven");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}

			//Inhaltsverzeichnis für Übersicht erstellen		
			if (VDData.FileContent.TypSignData.Data.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("Typenschild");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.ScratchPad.Data.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("Scratch Pad");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.QuickMenu.Data.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("Kurzmenü Handbediengerät");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.TextIPOSVariables.Data.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("IPOS-Variablentexte");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.IPOSInfoRegion.Data.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("IPOS-Infobereich");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			// Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.CANOpenData.Data.Count >0)
			{
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("CanOpen-Daten");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}
			//Inhaltsverzeichnis für Übersicht erstellen
			if (VDData.FileContent.UnkownData.Count >0)
			{
				// DeviceIdent and EOF never get a node of their own.
				System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("Unbekannte Daten");
				tnInhalt.Nodes.Add(tn);
				alNodes.Add(tn);
			}

			// Übersicht comes first under the root, then Inhalt.
			tnMain.Nodes.Add(tnOverview);
			tnMain.Nodes.Add(tnInhalt);

			MyTreeTreeView.Nodes.Add(tnMain);
			// ExpandAll runs before EndUpdate, so the fully opened tree appears in a single
			// redraw.
			MyTreeTreeView.ExpandAll();
			MyTreeTreeView.EndUpdate();
			return true;
		}
		/// <summary>
		/// Compares each stored node's Text with == (exact and case-sensitive), selects the first
		/// match and moves focus to the TreeView. Returns false for a section that was skipped,
		/// e.g. "Kurven" when Shapes is empty.
		/// </summary>
		public bool SelectNode(string sNodeName)
		{
			for(int i = 0; i < alNodes.Count;i++)
			{
				System.Windows.Forms.TreeNode tn = (System.Windows.Forms.TreeNode) alNodes[i];
				if (tn.Text == sNodeName)
				{
					MyTreeTreeView.SelectedNode = tn;
					MyTreeTreeView.Select();
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Same scan as SelectNode but changes nothing. It returns null when no node has that text,
		/// so callers must check the result.
		/// </summary>
		public System.Windows.Forms.TreeNode GetNode(string sNodeName)
		{
			for(int i = 0; i < alNodes.Count;i++)
			{
				System.Windows.Forms.TreeNode tn = (System.Windows.Forms.TreeNode) alNodes[i];
				if (tn.Text == sNodeName)
				{
					return tn;
				}
			}
			return null;
		}

	}
		
}
