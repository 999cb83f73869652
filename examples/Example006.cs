/*
 * Builds a two-device project with one network view, writes it to the XML file named by args[0]
 * and reads it back with the same serializer, so what is printed comes from the read copy. The
 * read devices then fill a tree under one SBus medium, all sharing one routing object, and the
 * tree is shown in a window until it closes.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using IXSATO.Defines;

namespace Examples
{
    /// <summary>
    /// 006 IXSATO.Defines: a project with devices and views written to XML and read back, a
    /// device's routing info, and the device tree in a window (root, project, medium, devices
    /// with their state marks), with the first device shown in an ObjectViewForm.
    /// </summary>
    static class Example006
    {
        public static void Run(string[] args)
        {
            IXSATOProject projekt = new IXSATOProject();
            projekt.Name = "Example";
            projekt.Author = Environment.UserName;
            projekt.Devices.Add(new IXSATODevice("SIG-0001", "Axis 1", IXSATODeviceType.MDX_B, 1, 12));
            projekt.Devices.Add(new IXSATODevice("SIG-0002", "Conveyor", IXSATODeviceType.MC07B, 2, 7));
            IXSATOView view = new IXSATOView();
            view.Name = "Network";
            view.RelativeFilePath = "network.xml";
            projekt.NetworkViews.Add(view);
            // Set to the same text as the view's Name; the read-back copy reports its active view
            // through GetActiveNetworkView.
            projekt.ActiveNetworkViewName = "Network";

            XmlSerializer xs = new XmlSerializer(typeof(IXSATOProject));
            // File.Create overwrites an existing file at args[0]; the using block closes it before
            // the same path is opened for reading.
            using (FileStream fs = File.Create(args[0]))
                xs.Serialize(fs, projekt);
            IXSATOProject gelesen;
            using (FileStream fs = File.OpenRead(args[0]))
                gelesen = (IXSATOProject)xs.Deserialize(fs);
            Console.WriteLine("read back: " + gelesen.Name + ", " + gelesen.Devices.Count + " devices, active view "
                + gelesen.GetActiveNetworkView());

            IXSATODeviceRoutingInfo routing = new IXSATODeviceRoutingInfo(SeciChannel.UseChannel2, new SeciAddressData(3, 1, 4, 0, 0));
            Console.WriteLine("routing: " + routing + ", last address " + routing.Address.LastAddress);

            IXSATOTreeView tree = new IXSATOTreeView("Example");
            IXSATORootNode root = new IXSATORootNode();
            IXSATOProjectNode projektKnoten = new IXSATOProjectNode();
            IXSATOMediumNode medium = new IXSATOMediumNode(IXSATOMediumType.SBus);
            // Each node is added under a node that is already in the tree, so the root, which has
            // no parent, goes in first.
            tree.AddNode(null, root);
            tree.AddNode(root, projektKnoten);
            tree.AddNode(projektKnoten, medium);
            // Walks the deserialized devices, not the originals, so the tree shows what came back
            // from the XML.
            foreach (IXSATODevice device in gelesen.Devices)
            {
                IXSATODeviceNode node = new IXSATODeviceNode(false);
                node.Device = device;
                node.RoutingInfo = routing;
                tree.AddNode(medium, node);
            }
            IXSATODeviceNode[] geraete = tree.GetAllDeviceNodes();
            // Index 1 needs two device nodes, which the two devices added to the project give.
            geraete[1].NodeState = IXSATONodeState.NoAccess;
            tree.MarkNode(geraete[0]);
            tree.UpdateNodeTexts(true, true);
            tree.ExpandAll();
            foreach (IXSATODeviceNode node in geraete)
                Console.WriteLine("node: " + node.Text + " [" + node.NodeState + "]");

            Form form = new Form();
            form.Text = "IXSATO.Defines example";
            IXSATOViewControl control = new IXSATOViewControl(tree, "Network");
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            // The object form opens from Shown, after the main window is visible, and Show(form)
            // makes it owned by that window.
            form.Shown += delegate { new ObjectViewForm(geraete[0].Device, "first device").Show(form); };
            Application.Run(form);
        }
    }
}
