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
            Assert.Equal(2, VarDataNetWrapper.WGetParam(Com, Adr, 8488));
            Assert.Equal(0, VarDataNetWrapper.WAllVarDataUpload(Com, Adr, zurueck));
            Assert.Equal(File.ReadAllBytes(neu), File.ReadAllBytes(zurueck));
            Assert.Equal(0, VarDataNetWrapper.WCheckCRC16(zurueck));

            byte[] speicher = new byte[4096];
            int len = speicher.Length;
            Assert.Equal(0, VarDataNetWrapper.WAllVarDataUploadMem(Com, Adr, speicher, ref len));
            Assert.Equal(File.ReadAllBytes(neu).Length, len);
            Assert.Equal(0, VarDataNetWrapper.WCloseVarDataSession());
        }

        [Fact]
        public void SectionsAndParametersRoundTrip()
        {
            UploadTests.Geraet(Bild(1, "Typ A"));
            VarDataNetWrapper.WOpenVarDataSession(Com);
            byte[] typ = Encoding.ASCII.GetBytes("Typ B|Werk");
            int len = typ.Length;
            Assert.Equal(0, VarDataNetWrapper.WTypeVarDataDownload(Com, Adr, ref len, typ));
            byte[] gelesen = new byte[64];
            len = gelesen.Length;
            Assert.Equal(0, VarDataNetWrapper.WTypeVarDataUpload(Com, Adr, ref len, gelesen));
            Assert.Equal("Typ B|Werk", Encoding.ASCII.GetString(gelesen, 0, len));

            ushort[] programm = { 0x0030, 5, 1000, 0, 0x0010 };
            len = programm.Length;
            Assert.Equal(0, VarDataNetWrapper.WIPOSWordVarDataDownload(Com, Adr, 0, ref len, programm, 0x00050200));
            Assert.NotEqual(0, VarDataNetWrapper.WIPOSWordVarDataDownload(Com, Adr, 0, ref len, programm, 0x000D0200)); // other device type
            ushort[] worte = new ushort[100];
            len = worte.Length;
            Assert.Equal(0, VarDataNetWrapper.WIPOSWordVarDataUpload(Com, Adr, 0, ref len, worte));
            Assert.Equal(programm, new ArraySegment<ushort>(worte, 0, len));

            byte[] dienst = { 0x21, 0x28, 0, 0, 0, 99 };       // write parameter 8488 = 99
            ushort dlen = (ushort)dienst.Length;
            Assert.Equal(0, VarDataNetWrapper.WVarDataParam(Adr, 2, dienst, ref dlen));
            Assert.Equal(99, VarDataNetWrapper.WGetParam(Com, Adr, 8488));
            Assert.Equal(0x00050200, VarDataNetWrapper.WGetParam(Com, Adr, 8301));
            VarDataNetWrapper.WCloseVarDataSession();
        }

        [Fact]
        public void NoSessionOrDeviceAndCrcFunctions()
        {
            string datei = UploadTests.Geraet(Bild(1, "x"));
            Assert.True(VarDataNetWrapper.WGetParam(Com, Adr, 8301) < 0);       // no session
            VarDataNetWrapper.WOpenVarDataSession(2);
            Assert.True(VarDataNetWrapper.WGetParam(2, Adr, 8301) < 0);         // no device on COM 2
            int klasse = 0, code = 0, hi = 0, lo = 0;
            Assert.Equal(2, VarDataNetWrapper.WGetSubErrorCodes(ref klasse, ref code, ref hi, ref lo));
            VarDataNetWrapper.WCloseVarDataSession();

            Assert.Equal(0x29B1, VarDataNetWrapper.WCalcCRC16(Encoding.ASCII.GetBytes("123456789"), 9));
            byte[] bytes = File.ReadAllBytes(datei);
            bytes[bytes.Length - 1] ^= 1;
            File.WriteAllBytes(datei, bytes);
            Assert.NotEqual(0, VarDataNetWrapper.WCheckCRC16(datei));
            Assert.Equal(0, VarDataNetWrapper.WWriteCRC16(datei));
            Assert.Equal(0, VarDataNetWrapper.WCheckCRC16(datei));
        }
    }
}
