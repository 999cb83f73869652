/*
 * Checks several library parts with xUnit facts: the revision attribute's text, the file-backed
 * settings store, bzip2 packing and its error codes, the CRC tag of parameter files, a request
 * telegram's byte layout, and a project's XML round trip plus the device tree built from it. Each
 * fact builds its own input.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using IXSATO.CodeRevision;
using IXSATO.Defines;
using IXSATO.Movidrive.LzwRle;
using IXSATO.Movidrive.Movilink;
using IXSATO.Movidrive.Utilities;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The first fact reads this attribute back, and its expected text puts the second argument
    /// first, then the third, then the first in parentheses.
    /// </summary>
    [CodeRevision("Test", "01.02.2026", "erste Fassung")]
    public class LibraryTests
    {
        [Fact]
        public void SettingsKeepValuesTypesAndTheTimeOfSaving()
        {
            Assert.Equal("01.02.2026 : erste Fassung (Test)",
                ((CodeRevisionAttribute)typeof(LibraryTests).GetCustomAttributes(typeof(CodeRevisionAttribute), false)[0]).ToString());

            // A GUID in N form (32 hex digits) makes a file name no earlier run used, so the first
            // reads can see only defaults.
            string name = "test" + Guid.NewGuid().ToString("N") + ".xml";
            IXSATO.Settings.Settings s = new IXSATO.Settings.Settings(name);
            Assert.Equal("leer", s.GibWert("text", "leer"));
            Assert.Equal(7, s.GibWert("zahl", 7));
            s.SetzeWert("text", "Wert");
            s.SetzeWert("zahl", 42);
            s.SetzeWert("weg", 1.5);
            s.LöscheWert("weg");
            s.Speichern();

            // A second instance on the same name reads the saved file, so these checks cover
            // saving and loading, not values held in memory.
            IXSATO.Settings.Settings t = new IXSATO.Settings.Settings(name);
            Assert.Equal("Wert", t.GibWert("text"));
            Assert.Equal(42, t.GibWert("zahl", 0));
            Assert.Equal(0, t.GibWert("text", 0));          // not a number: the default
            Assert.False(t.HatWert("weg"));
            // The reload must report a modification time near the save just made; two minutes
            // leave room for slow machines.
            Assert.True((DateTime.Now - t.LastModification).TotalMinutes < 2);
            // the parameterless constructor (file named after the calling assembly) keeps the time too
            IXSATO.Settings.Settings u = new IXSATO.Settings.Settings();
            u.Speichern();
            Assert.True((DateTime.Now - new IXSATO.Settings.Settings().LastModification).TotalMinutes < 2);

            // Nothing here creates the folder, so GetIxsatoDirectory must create it before
            // returning its path.
            string dir = IXSATO.Settings.Settings.GetIxsatoDirectory(IXSATO.Settings.Settings.ProgramTypes.MotionStudio,
                Environment.SpecialFolder.LocalApplicationData, "Tests");
            Assert.True(Directory.Exists(dir));
        }

        [Fact]
        public void BZipRoundTripAndErrorCodes()
        {
            string datei = Path.GetTempFileName();
            // 3004 bytes, 3000 of them equal, so the packed form is sure to be shorter, as the
            // next assertion needs.
            byte[] inhalt = Encoding.ASCII.GetBytes(new string('a', 3000) + "Ende");
            File.WriteAllBytes(datei, inhalt);
            byte[] gepackt = LzwWrap.BZipCompress(datei);
            Assert.True(gepackt.Length > 0 && gepackt.Length < inhalt.Length);
            Assert.Equal(inhalt, LzwWrap.BZipDecompress(gepackt));

            // Ten bytes cannot hold the 3004 unpacked bytes; len passes the buffer size in, and
            // the call must return BZ_OUTBUFF_FULL.
            byte[] klein = new byte[10];
            uint len = (uint)klein.Length;
            Assert.Equal(LzwWrap.BZERR.BZ_OUTBUFF_FULL, LzwWrap.BZipDecompress(klein, ref len, gepackt));
            // The clone keeps gepackt whole; a zero first byte breaks the bzip2 stream signature,
            // which comes back as BZ_DATA_ERROR_MAGIC.
            byte[] kaputt = (byte[])gepackt.Clone();
            kaputt[0] = 0;
            byte[] ziel = new byte[4000];
            len = (uint)ziel.Length;
            Assert.Equal(LzwWrap.BZERR.BZ_DATA_ERROR_MAGIC, LzwWrap.BZipDecompress(ziel, ref len, kaputt));
            Assert.Empty(LzwWrap.BZipDecompress(kaputt));
        }

        [Fact]
        public void ParameterFileCrcLineIsChecked()
        {
            string kopf = "[Parameter]\r\nP160=1500\r\n";
            string datei = Path.GetTempFileName();
            // exactly one [CRCxxxx] value fits the text before it
            int passend = -1, anzahl = 0;
            // All 65536 four-digit hex tags are tried on the in-memory overload; exactly one must
            // fit, so the check depends on both the text and the tag.
            for (int crc = 0; crc <= 0xFFFF; crc++)
                if (MdxUtilsNet.CheckCRC16(Encoding.ASCII.GetBytes(kopf + "[CRC" + crc.ToString("X4") + "]")))
                {
                    passend = crc;
                    anzahl++;
                }
            Assert.Equal(1, anzahl);
            File.WriteAllText(datei, kopf + "[CRC" + passend.ToString("X4") + "]\r\n");
            Assert.True(MdxUtilsNet.CheckCRC16(datei));
            File.WriteAllText(datei, kopf.Replace("1500", "1501") + "[CRC" + passend.ToString("X4") + "]\r\n");
            Assert.False(MdxUtilsNet.CheckCRC16(datei));
            File.WriteAllText(datei, kopf);
            Assert.False(MdxUtilsNet.CheckCRC16(datei));
            // a file another program has open for reading only is checked too
            File.WriteAllText(datei, kopf + "[CRC" + passend.ToString("X4") + "]\r\n");
            // This stream lets others only read, so CheckCRC16 must open the file for reading
            // alone; asking for write access would fail while it is open.
            using (new FileStream(datei, FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.True(MdxUtilsNet.CheckCRC16(datei));
        }

        [Fact]
        public void MoviLinkRequestTelegram()
        {
            // The offsets below count after a two-byte prefix: the service code at body byte 0,
            // the values 5 and 8301 as 16-bit words at body bytes 4 and 6, the 32-bit value at 12
            // and the 1 at 75.
            MoviLinkDefs.Service s = new MoviLinkDefs.Service(2, MoviLinkDefs.Services.MLS_WRITE, 5, 8301, 1, 0x11223344);
            byte[] wurst = s.ByteWurst;
            Assert.Equal(2 + 80, wurst.Length);
            Assert.Equal((byte)MoviLinkDefs.Services.MLS_WRITE, wurst[2]);
            Assert.Equal(5, BitConverter.ToUInt16(wurst, 2 + 4));
            Assert.Equal(8301, BitConverter.ToUInt16(wurst, 2 + 6));
            Assert.Equal(0x11223344, BitConverter.ToInt32(wurst, 2 + 12));
            Assert.Equal(1, wurst[2 + 75]);
        }

        [Fact]
        public void ProjectXmlRoundTripAndDeviceTree()
        {
            IXSATOProject p = new IXSATOProject();
            p.Name = "P";
            p.Devices.Add(new IXSATODevice("S1", "Achse", IXSATODeviceType.MDX_B, 1, 2));
            IXSATOView v = new IXSATOView();
            v.Name = "Netz";
            p.NetworkViews.Add(v);
            p.ActiveNetworkViewName = "Netz";
            XmlSerializer xs = new XmlSerializer(typeof(IXSATOProject));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, p);
            IXSATOProject q = (IXSATOProject)xs.Deserialize(new StringReader(sw.ToString()));
            Assert.Equal("P", q.Name);
            // q holds newly built objects, so this passes only if IXSATODevice compares by value.
            Assert.Equal(new IXSATODevice("S1", "Achse", IXSATODeviceType.MDX_B, 1, 2), q.Devices[0]);
            Assert.Equal("Netz", q.GetActiveNetworkView().Name);
            // null or another type is not equal, as lists and tables ask
            Assert.False(q.Devices[0].Equals(null));
            Assert.False(new IXSATODeviceID(IXSATODeviceIDType.Signature, "S1").Equals("S1"));

            // every device type has its image, Unknown and Inapplicable included
            IXSATOTreeView tree = new IXSATOTreeView("T");
            IXSATORootNode root = new IXSATORootNode();
            tree.AddNode(null, root);
            foreach (IXSATODeviceType typ in Enum.GetValues(typeof(IXSATODeviceType)))
            {
                IXSATODeviceNode node = new IXSATODeviceNode(false);
                node.Device = new IXSATODevice(typ.ToString(), typ.ToString(), typ, 0, 0);
                node.RoutingInfo = new IXSATODeviceRoutingInfo(SeciChannel.UseChannel1, new SeciAddressData(7, 0, 0, 0, 0));
                tree.AddNode(root, node);
            }
            IXSATODeviceNode[] nodes = tree.GetAllDeviceNodes();
            // The first node gets NoAccess, and after the update its text must end in " (no
            // access)".
            nodes[0].NodeState = IXSATONodeState.NoAccess;
            tree.UpdateNodeTexts(true, true);
            Assert.Equal(Enum.GetValues(typeof(IXSATODeviceType)).Length, nodes.Length);
            Assert.Equal("7: " + nodes[0].Device.Signature + " (no access)", nodes[0].Text);
            // Contains uses the routing info's Equals, which must not match the string "7" even
            // though the node text shows address 7.
            Assert.False(new System.Collections.Generic.List<object> { nodes[0].RoutingInfo }.Contains("7"));
        }
    }
}
