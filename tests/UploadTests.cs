/*
 * Uploads from a device image: Geraet writes a built image and sets VDATCPY_DEVICE to its path,
 * and Warte pumps the message loop so the dialog's timer and probe run while a test waits. The
 * theory submits the dialog from a timer and checks the written file; the fact drives the dialog
 * for its enabled state and failure text. The variable is process-wide, so each test sets it
 * before use.
 */
using System;
using System.IO;
using System.Windows.Forms;
using IXSATO.VarData.Interpreter;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Upload from the device stand-in (stubs/vdatcpy.c): its device is the image named by
    /// VDATCPY_DEVICE, on COM 1 at address 0.
    /// </summary>
    public class UploadTests
    {
        internal static string Geraet(Vd0Datei bild)
        {
            string datei = bild.Schreibe();
            Environment.SetEnvironmentVariable("VDATCPY_DEVICE", datei);
            return datei;
        }

        /// <summary>
        /// Polls for up to ten seconds; DoEvents lets timers and handlers on this thread run, and
        /// the last Assert turns a timeout into a failure.
        /// </summary>
        static void Warte(Func<bool> bis)
        {
            DateTime ende = DateTime.Now.AddSeconds(10);
            while (!bis() && DateTime.Now < ende)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(bis());
        }

        static Vd0Datei Bild()
        {
            // The value 1500 at address 8100 is what the parameter page shows as 1.5.
            return new Vd0Datei().Ident(0x000D0200).Block(1, 4, 8100, Vd0Datei.Be32(1500)).Ende();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)] // default: no file chosen, the upload goes to ONLINE beside the program
        public void UploadFromTheDeviceOpensTheFileInVdi(bool speichern)
        {
            Geraet(Bild());
            string ziel = speichern ? Path.Combine(Path.GetTempPath(), "up" + Guid.NewGuid().ToString("N") + ".vd0")
                : Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ONLINE");
            // Deleting first makes the CRC check read a file this run wrote.
            File.Delete(ziel);
            using (VDI vdi = new VDI())
            {
                vdi.Show();
                // The menu click does not return until the upload is done, so the dialog can only
                // be filled from a timer ticking inside its message loop.
                Timer t = new Timer();
                t.Interval = 100;
                t.Tick += delegate
                {
                    UploadForm form = Application.OpenForms["UploadForm"] as UploadForm;
                    // the probe has found the device and picked the file type of a MOVIDRIVE B
                    if (form == null || form.GetFileExtension() != "vd0" || !VdiTests.Feld<GroupBox>(form, "groupBoxUpload").Enabled)
                        return;
                    // Stopping first keeps later ticks from clicking Upload again.
                    t.Stop();
                    VdiTests.Feld<CheckBox>(form, "checkBoxSpeichern").Checked = speichern;
                    if (speichern)
                        VdiTests.Feld<TextBox>(form, "textBoxSpeichern").Text = ziel;
                    VdiTests.Feld<Button>(form, "buttonUpload").PerformClick();
                };
                t.Start();
                VdiTests.Feld<MenuItem>(vdi, "menuItemUpload").PerformClick();
                Assert.Equal(0, CRC16.CheckCRC16(ziel));
                // The title is the file name after the last backslash, then "  -  " and the
                // program name.
                Assert.Equal((speichern ? ziel.Substring(ziel.LastIndexOf("\\") + 1) : "ONLINE") + "  -  Vardata-Interpreter", vdi.Text);
                Assert.Contains("\t8100\t1.5", VdiTests.Seite(vdi, "Parameter"));
            }
        }

        [Fact]
        public void NoDeviceKeepsUploadDisabledAndFailedUploadShowsTheCodes()
        {
            Geraet(Bild());
            using (Dialoge dialoge = new Dialoge())
            using (UploadForm form = new UploadForm(""))
            {
                form.Show();
                GroupBox upload = VdiTests.Feld<GroupBox>(form, "groupBoxUpload");
                Warte(() => form.GetFileExtension() == "vd0" && upload.Enabled);
                // No device answers at address 5, so the group turns off; going back to 0 turns it
                // on again, which shows the probe keeps running.
                VdiTests.Feld<NumericUpDown>(form, "numericUpDownAdresse").Value = 5;
                Warte(() => !upload.Enabled);
                VdiTests.Feld<NumericUpDown>(form, "numericUpDownAdresse").Value = 0;
                Warte(() => upload.Enabled);

                VdiTests.Feld<CheckBox>(form, "checkBoxSpeichern").Checked = true;
                // A folder that does not exist makes the upload fail with the codes checked below.
                VdiTests.Feld<TextBox>(form, "textBoxSpeichern").Text = "/kein/ordner/x.vd0";
                VdiTests.Feld<Button>(form, "buttonUpload").PerformClick();
                Warte(() => dialoge.Texte.Count > 0);
                Assert.StartsWith("Vardata-Upload fehlgeschlagen! (Fehlerklasse: 0x08,Sub-Fehler-Code: 0x03)", dialoge.Texte[0]);
                // the session is closed again and the probe goes on: a device that goes away is noticed
                Environment.SetEnvironmentVariable("VDATCPY_DEVICE", null);
                Warte(() => !upload.Enabled);
            }
        }
    }
}
