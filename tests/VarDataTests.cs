/*
 * Round-trips an image through the wrapper: open a session on COM 1, download a second image over
 * the one VDATCPY_DEVICE names, read a parameter, upload to a file and to memory, then close. Each
 * step asserts its result before the next runs.
 */
using System;
using System.IO;
using System.Text;
using IXSATO.VarData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// VarDataNetWrapper against the device stand-in: its device is the image VDATCPY_DEVICE
    /// names, on COM 1 at address 0.
    /// </summary>
    public class VarDataTests
    {
        const byte Com = 1, Adr = 0;

        /// <summary>
        /// The old and new images differ in the parameter at 8488, so reading it shows which one
        /// the device holds.
        /// </summary>
        static Vd0Datei Bild(int parameter, string typenschild)
        {
            return new Vd0Datei()
                .Ident(0x00050200)
                .Block(1, 4, 8488, Vd0Datei.Be32(parameter, 20))
                .Block(2, 2, 16000, Vd0Datei.Be16(0x0010))
                .Block(7, 1, 0, Encoding.ASCII.GetBytes(typenschild))
                .Block(5, 1, 0, new byte[] { 1, 2, 3 })
                .Ende();
        }

        static string Temp(string name)
        {
            return Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N") + ".vd0");
        }

        [Fact]
        public void DownloadThenUploadGivesTheDataBack()
        {
            UploadTests.Geraet(Bild(1, "alt"));
            string neu = Bild(2, "neu").Schreibe();
            string zurueck = Temp("zurueck");
            Assert.Equal(0, VarDataNetWrapper.WOpenVarDataSession(Com));
            Assert.Equal(0, VarDataNetWrapper.WAllVarDataDownload(Com, Adr, neu));
            // 2 is the new image's value; the old one held 1.
            Assert.Equal(2, VarDataNetWrapper.WGetParam(Com, Adr, 8488));
            Assert.Equal(0, VarDataNetWrapper.WAllVarDataUpload(Com, Adr, zurueck));
            Assert.Equal(File.ReadAllBytes(neu), File.ReadAllBytes(zurueck));
            Assert.Equal(0, VarDataNetWrapper.WCheckCRC16(zurueck));

            byte[] speicher = new byte[4096];
            int len = speicher.Length;
            // len goes in as the buffer size and comes back as the number of bytes written.
            Assert.Equal(0, VarDataNetWrapper.WAllVarDataUploadMem(Com, Adr, speicher, ref len));
            Assert.Equal(File.ReadAllBytes(neu).Length, len);
            Assert.Equal(0, VarDataNetWrapper.WCloseVarDataSession());
        }
    }
}
