/*
 * Tests the interpreter window and its parser. Feld reads private fields by reflection, Alle and
 * Inhalt flatten a control tree into text including ListView cells, and Seite selects a tree node
 * by its text and returns the text of the tab then shown. AlleBloecke builds one image with every
 * block type the window shows plus an unknown one; the window tests open it and check each page,
 * while the parser tests feed hand-made bytes to VDParse. Messages shown during a test are read
 * back from dialoge.Texte, and forms from dialoge.Formulare.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using IXSATO.VarData.Interpreter;
using Xunit;

namespace Tests
{
    public class VdiTests
    {
        /// <summary>
        /// A static constructor runs before the first use of any member, so UploadTests, which
        /// calls Feld, gets the same working folder.
        /// </summary>
        static VdiTests()
        {
            // VDI looks for its parameter descriptions in the working folder.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(VDI).Assembly.Location);
        }

        internal static T Feld<T>(object o, string name)
        {
            // GetField returns null for a missing name, and GetValue on it then throws; a wrong T
            // fails the cast.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        internal static IEnumerable<Control> Alle(Control c)
        {
            // Depth first, each control before its children.
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control kk in Alle(k))
                    yield return kk;
            }
        }

        internal static string Inhalt(Control c)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Control k in Alle(c))
            {
                // Each control's text ends with a newline and ListView cells are joined by tabs,
                // so a row reads as "100 Parameter A\t8100\t1.5\t".
                sb.Append(k.Text).Append('\n');
                ListView lv = k as ListView;
                if (lv != null)
                    foreach (ListViewItem item in lv.Items)
                        foreach (ListViewItem.ListViewSubItem s in item.SubItems)
                            sb.Append(s.Text).Append('\t');
            }
            return sb.ToString();
        }

        internal static TreeNode Knoten(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                // The first match in depth-first order wins; null when no node has the text.
                if (n.Text == text)
                    return n;
                TreeNode k = Knoten(n.Nodes, text);
                if (k != null)
                    return k;
            }
            return null;
        }

        internal static string Seite(VDI vdi, string knoten)
        {
            TreeView tree = Feld<TreeView>(vdi, "treeView1");
            // The tab is read after the node change, so the window must switch tabs when the
            // selection changes; a text not found selects null.
            tree.SelectedNode = Knoten(tree.Nodes, knoten);
            TabControl tabs = Feld<TabControl>(vdi, "tabControl1");
            return Inhalt(tabs.SelectedTab);
        }

        static Vd0Datei AlleBloecke()
        {
            byte[] typenschild = new byte[120];
            byte[] text = Encoding.ASCII.GetBytes("3|Werk|4711");
            // The nameplate data is 120 zero bytes followed by the text.
            byte[] ts = new byte[120 + text.Length];
            text.CopyTo(ts, 120);
            // IPOS variable texts: block 664, 20 entries of number and 31-character name
            byte[] texte = new byte[4 + 20 * 33];
            texte[0] = 0x98; texte[1] = 0x02; texte[2] = 20;
            for (int i = 0; i < 20; i++)
            {
                // Entry i starts at 4 + 33 * i: its number, then from two bytes on a 31-character
                // name padded with spaces.
                texte[4 + 33 * i] = (byte)i;
                Encoding.ASCII.GetBytes(("Variable" + i).PadRight(31)).CopyTo(texte, 4 + 33 * i + 2);
            }
            // IPOS info: length 120, info from byte 56, conversion factor 10000
            byte[] info = new byte[120];
            info[0] = 120; info[2] = 56; info[4] = 0x10; info[5] = 0x27;
            return new Vd0Datei()
                .Ident(0x000D0200)                                         // MOVIDRIVE B
                .Block(1, 4, 8100, Vd0Datei.Be32(1500, -200))                // parameters 100, 101
                .Block(2, 2, 16000, Vd0Datei.Be16(0x0030, 5, 1000, 0, 0x0010)) // IPOS program
                .Block(3, 1, 0, new byte[] { 1, 2, 3, 4 })
                .Block(4, 1, 0, new byte[] { 5, 6, 7, 8 })
                .Projekt("prj\\liesmich.txt", "Hallo Projekt")
                .Block(6, 4, 0, Vd0Datei.Be32(100, 200, 300, 4000))
                .Block(7, 1, 0, ts)
                .Block(8, 1, 0, new byte[] { 9, 9 })
                .Block(9, 2, 0, Vd0Datei.Be16(100))
                .Block(10, 1, 0, texte)
                .Block(11, 1, 0, info)
                .Block(12, 8, 0, new byte[] { 0x10, 0, 0, 0, 0, 42, 1, 7 })
                .Block(50, 1, 0, new byte[] { 0xAB, 0xCD })
                .Ende();
        }

        [Fact]
        public void OpensFileAndEveryNodeShowsItsPage()
        {
            string datei = AlleBloecke().Schreibe();
            using (Dialoge dialoge = new Dialoge())
            using (VDI vdi = new VDI(datei))
            {
                vdi.Show();
                // Opening an intact file shows no message.
                Assert.Empty(dialoge.Texte);
                Assert.Contains("MDX61B", Seite(vdi, "Übersicht"));
                string parameter = Seite(vdi, "Parameter");
                Assert.Contains("100 Parameter A\t8100\t1.5", parameter);
                Assert.Contains("101 Parameter B\t8101\t-0.2", parameter);
                Assert.Contains("SET   H5   =1000", Seite(vdi, "Parametertabellen")); // class B: 5-character variables
                Assert.Contains("00000000  01 02 03 04", Seite(vdi, "EEPROM Leistungsteil"));
                Assert.Contains("00000000  05 06 07 08", Seite(vdi, "EEPROM Steuerkopf"));
                string projekt = Seite(vdi, "Projektdaten");
                Assert.Contains("liesmich.txt", projekt);
                Assert.Contains("Hallo Projekt", projekt);
                // 4000 is 0x00000FA0, shown beside its decimal form.
                Assert.Contains("4\t0x00000FA0\t4000", Seite(vdi, "Kurven"));
                Assert.Contains("4711", Seite(vdi, "Typenschild"));
                Assert.Contains("00000000  09 09", Seite(vdi, "Scratch Pad"));
                Assert.Contains("Parameter A", Seite(vdi, "Kurzmenü Handbediengerät"));
                Assert.Contains("Variable19", Seite(vdi, "IPOS-Variablentexte"));
                Assert.Contains("10000", Seite(vdi, "IPOS-Infobereich"));
                Assert.Contains("4096\t1\t42\t7", Seite(vdi, "CanOpen-Daten"));
                Assert.Contains("AB CD", Seite(vdi, "Unbekannte Daten"));
                Assert.Empty(dialoge.Texte);
                // Seite last selected "Unbekannte Daten", and the status bar shows that node's
                // text.
                Assert.Equal("Unbekannte Daten", Feld<StatusBar>(vdi, "statusBar1").Text);
            }
        }

        [Fact]
        public void HexMenuAndInfoShowTheirDialogs()
        {
            string datei = AlleBloecke().Schreibe();
            using (Dialoge dialoge = new Dialoge())
            using (VDI vdi = new VDI(datei))
            {
                vdi.Show();
                string hex = null;
                // The ?? keeps only the first form's content, which is the hex dump.
                dialoge.Ausfuellen = d => hex = hex ?? Inhalt(d);
                Feld<MenuItem>(vdi, "menuItemHexFormat").PerformClick();
                Assert.IsType<vd0Dump>(dialoge.Formulare[0]);
                // The dump starts with the header bytes, then the ident block's marker 7, type 100
                // (0x64) and granularity 4.
                Assert.Contains("00000000  56 41 52 50 01 07 64 04", hex);
                Feld<MenuItem>(vdi, "menuItemInfo").PerformClick();
                Assert.IsType<AboutForm>(dialoge.Formulare[1]);
            }
        }

        [Fact]
        public void DamagedCrcIsRejected()
        {
            byte[] bytes = AlleBloecke().MitCrc();
            // Byte 10 is the low length byte of the ident block header; flipping its low bit makes
            // the stored CRC wrong.
            bytes[10] ^= 1;
            string datei = Path.Combine(Path.GetTempPath(), "crc" + Guid.NewGuid().ToString("N") + ".vd0");
            File.WriteAllBytes(datei, bytes);
            Assert.NotEqual(0, CRC16.CheckCRC16(datei));
            using (Dialoge dialoge = new Dialoge())
            using (VDI vdi = new VDI(datei))
            {
                vdi.Show();
                Assert.Equal(new[] { "CRC-Checksumme der VarData-Datei ist fehlerhaft!" }, dialoge.Texte);
                // After the CRC message nothing is loaded into the tree.
                Assert.Empty(Feld<TreeView>(vdi, "treeView1").Nodes);
            }
        }

        [Fact]
        public void AFileThatFailsToOpenLeavesTheShownOne()
        {
            Vd0Datei falsch = new Vd0Datei().Ende();
            // Byte 4 is the version after "VARP"; Schreibe computes the CRC later, so it still
            // fits.
            falsch.Bytes[4] = 2;                                           // unknown format, CRC right
            using (Dialoge dialoge = new Dialoge())
            using (VDI vdi = new VDI(AlleBloecke().Schreibe()))
            {
                vdi.Show();
                // OpenVDFile is private, so it is found by reflection with its exact string
                // parameter.
                MethodInfo oeffnen = typeof(VDI).GetMethod("OpenVDFile", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null);
                Assert.False((bool)oeffnen.Invoke(vdi, new object[] { falsch.Schreibe() }));
                // The file opened first is still shown after the failed open.
                Assert.Contains("100 Parameter A\t8100\t1.5", Seite(vdi, "Parameter"));
            }
        }

        [Fact]
        public void UnknownDeviceWordAndShortIposTextsShowTheirPages()
        {
            // The unchecked cast turns 0x80000000, above int.MaxValue, into int.MinValue with the
            // same bits.
            Vd0Datei d = new Vd0Datei().Ident(unchecked((int)0x80000000))
                .Block(10, 1, 0, new byte[] { 0x98, 0x02 })
                .Ende();
            using (Dialoge dialoge = new Dialoge())
            using (VDI vdi = new VDI(d.Schreibe()))
            {
                vdi.Show();
                Assert.Contains("Gerätetyp", Seite(vdi, "Übersicht"));
                Assert.Contains("keine Informationen", Seite(vdi, "IPOS-Variablentexte"));
            }
        }

        [Fact]
        public void ParameterDescriptionsReadWhatTheyHold()
        {
            string standard = Path.GetTempFileName(), achse = Path.GetTempFileName();
            // Labels carry xml:lang, comments sit among the elements and one enum entry has no
            // value, so the reader has to pick the German label out of this mix.
            File.WriteAllText(standard, @"<device><DeviceFunctionObject>
  <varList><var name=""P8100""><label xml:lang=""de"">100 Parameter A</label><label>ohne Sprache</label></var></varList>
  <varEnumList><varEnums name=""E""><!-- Kommentar --><varEnum value=""1""><label xml:lang=""de"">Eins</label><!-- Kommentar --><label>x</label></varEnum>
    <varEnum><label xml:lang=""de"">ohne Wert</label></varEnum></varEnums></varEnumList>
</DeviceFunctionObject></device>");
            // The axis file keys parameters by Index and names them in lang_de, with its scaling
            // terms as text.
            File.WriteAllText(achse, @"<device><varList><var Index=""81""><lang_de>Parameter A</lang_de>
  <numeratorFactor>1.5</numeratorFactor><denominatorFactor>1000</denominatorFactor><offset>0.5</offset></var></varList>
  <varEnumList><varEnums name=""E""><!-- Kommentar --><varEnum Value=""1""><lang_de>Eins</lang_de></varEnum></varEnums></varEnumList></device>");
            System.Globalization.CultureInfo vorher = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE the comma is the decimal sign, yet the files' "1.5" and "0.5" must still
            // parse as written.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                IxsatoMoviDriveXmlFile s = new IxsatoMoviDriveXmlFile(standard, IxsatoMoviDriveXmlFile.Device.MDX_B);
                // The label's leading menu number 100 is cut off.
                Assert.Equal("Parameter A", s.GetMenuText(100, "D"));
                Assert.Equal("-", s.GetMenuText(100, "GB"));               // no English label
                Assert.Equal("Eins", s.GetEnumText(Language.Deutsch, "E", 1));
                IxsatoMoviDriveXmlFile m = new IxsatoMoviDriveXmlFile(achse, IxsatoMoviDriveXmlFile.Device.MoviAxis);
                Assert.Equal("Parameter A", m.GetMenuText(0, "D"));        // no menu number in front
                // 1.5 / 1000 = 0.0015, compared to ten decimal places.
                Assert.Equal(0.0015, m.GetParamByIndex(81, 0).ShellScaling, 10);
                Assert.Equal(0.5, m.GetParamByIndex(81, 0).Offset);
                Assert.Equal("Eins", m.GetEnumText(Language.Deutsch, "E", 1));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = vorher;
            }
        }

        static int Parse(Vd0Datei d, out XMLData daten)
        {
            daten = new XMLData();
            // The parser takes an ArrayList of boxed bytes, CRC included.
            return VDParse.ParseVDArray(new ArrayList(d.MitCrc()), ref daten, true);
        }

        [Fact]
        public void HeaderAndEndBlockAreChecked()
        {
            string datei = Path.GetTempFileName();
            // Wrong magic gives HEADER_ERROR; the right magic with version 2 gives
            // FILE_NOT_COMPLETE_ERROR.
            File.WriteAllBytes(datei, Encoding.ASCII.GetBytes("VARX\x01..."));
            Assert.Equal(VDParse.HEADER_ERROR, VDParse.CheckVDHeader(datei));
            File.WriteAllBytes(datei, Encoding.ASCII.GetBytes("VARP\x02..."));
            Assert.Equal(VDParse.FILE_NOT_COMPLETE_ERROR, VDParse.CheckVDHeader(datei));

            using (Dialoge dialoge = new Dialoge())
            {
                XMLData daten;
                // No Ende call, so the bytes lack an end block.
                Vd0Datei ohneEnde = new Vd0Datei().Block(8, 1, 0, new byte[] { 1 });
                Assert.Equal(VDParse.NO_EOF_IDENTIFIER_ERROR, Parse(ohneEnde, out daten));
                Assert.Equal(new[] { "Datei enthält keinen 'End of File'-Datenblock!" }, dialoge.Texte);
            }
        }

        [Fact]
        public void ZeroPaddingUpToTheNextBlockBoundaryIsSkipped()
        {
            // block 1 ends at offset 132; zeros pad to 133 = 5 + 128, where block 2 starts
            Vd0Datei d = new Vd0Datei().Block(8, 1, 0, new byte[119]);
            d.Bytes.Add(0);
            d.Block(3, 1, 0, new byte[] { 0x55 }).Ende();
            // IndexOf from 20 finds the first 7 after the zero data at 133, where the second
            // block's header begins.
            Assert.Equal(133, d.Bytes.IndexOf(7, 20));
            XMLData daten;
            Assert.Equal(VDParse.ERROR_FREE, Parse(d, out daten));
            // Only the type-3 block's data reaches PowerStack, so the padding byte was not read as
            // a block.
            Assert.Equal(new ArrayList { 0x55 }, daten.FileContent.PowerStack.Data);
            // The end block's type 0xFF comes back as -1.
            Assert.Equal(-1, daten.FileContent.EOF.DataTyp);
        }

        [Fact]
        public void OutdatedFrameIsSkipped()
        {
            Vd0Datei d = new Vd0Datei();
            // An eight-byte frame of marker 7 and type 0 with zero length is reported as outdated,
            // and parsing goes on.
            d.Bytes.AddRange(new byte[] { 7, 0, 0, 0, 0, 0, 0, 0 });
            d.Block(3, 1, 0, new byte[] { 0x55 }).Ende();
            using (Dialoge dialoge = new Dialoge())
            {
                XMLData daten;
                Assert.Equal(VDParse.ERROR_FREE, Parse(d, out daten));
                Assert.Equal("VarData-Datei enthält veraltetes Format!", dialoge.Texte[0]);
                Assert.Equal(new ArrayList { 0x55 }, daten.FileContent.PowerStack.Data);
            }
        }

        [Fact]
        public void FormatErrorNearTheStartShowsTheExcerpt()
        {
            Vd0Datei d = new Vd0Datei();
            // The frame at offset 5 starts with 6 instead of marker 7; the message and a dump form
            // with the bytes from the file's start follow.
            d.Bytes.AddRange(new byte[] { 6, 3, 1, 0, 0, 1, 0, 0, 0 });
            d.Ende();
            using (Dialoge dialoge = new Dialoge())
            {
                XMLData daten;
                Assert.Equal(0, Parse(d, out daten));
                Assert.Equal("Ungültige Headerlänge!", dialoge.Texte[0]);
                vd0Dump auszug = Assert.IsType<vd0Dump>(dialoge.Formulare[1]);
                Assert.Contains("Fehlerhafter Header bei Offset 0x00000005", Inhalt(auszug));
                Assert.Contains("00000000  56 41 52 50", Inhalt(auszug));
            }
        }
    }
}
