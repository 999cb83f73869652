/*
 * Sets up the operation table with TEXTLEN_VAR 4, LEN_HEXPROG 0x1000 and ANZ_IPOSVARS 0x200. It
 * loads Tab from the binary resource winipos_bin and RCTexte from the text resource winipos_rc,
 * both in the resource set named after the executing assembly plus ".winipos". Any exception while
 * loading either one is rethrown as DisAssemException.
 */
namespace IXSATO.IPOS.Movidrive
{
    using IXSATO.Utilities;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Text.RegularExpressions;

    public class OpnTabA : OpnTab
    {
        public OpnTabA()
        {
            TEXTLEN_VAR = 4;
            LEN_HEXPROG = 0x1000;
            ANZ_IPOSVARS = 0x200;
            nfi = new System.Globalization.CultureInfo("", false).NumberFormat;
            nfi.NumberDecimalSeparator = ".";
            string name = Assembly.GetExecutingAssembly().GetName().Name;
            ResourceManager manager = new ResourceManager(name + ".winipos", Assembly.GetExecutingAssembly());
            try
            {
                byte[] binData = (byte[])manager.GetObject("winipos_bin");
                // The entry count is the word at bytes 9 (low) and 10 (high), and it must be
                // between 1 and 100.
                ushort count = UtilsNet.MakeWord(binData[9], binData[10]);
                if ((count != 0) && (count <= 100))
                {
                    Tab = new OpnEintrag[count];
                    for (ushort entry = 0; entry < count; entry++)
                    {
                        System.Text.Encoding encoding = System.Text.Encoding.Default;
                        byte[] nameBytes = new byte[0x32];
                        // Entries are 0x37 bytes each, starting at offset 11. The first five bytes
                        // go to OpnEintrag, followed by a 50-byte name with trailing NULs trimmed.
                        // For example, entry 2 starts at 121 and its name at 126.
                        Array.Copy(binData, ((entry * 0x37) + 11) + 5, nameBytes, 0, nameBytes.Length);
                        string entryName = encoding.GetString(nameBytes);
                        entryName = entryName.TrimEnd('\0');
                        OpnEintrag eintrag = new OpnEintrag(binData[(entry * 0x37) + 11], binData[((entry * 0x37) + 11) + 1], binData[((entry * 0x37) + 11) + 2], binData[((entry * 0x37) + 11) + 3], binData[((entry * 0x37) + 11) + 4], entryName);
                        Tab[entry] = eintrag;
                    }
                }
                else
                {
                    throw new DisAssemException("Kann ressource nicht laden.");
                }
            }
            catch (Exception)
            {
                throw new DisAssemException("Kann ressource nicht laden.");
            }
            manager = new ResourceManager(name + ".winipos", Assembly.GetExecutingAssembly());
            RCTexte.Clear();
            try
            {
                byte[] rcData = (byte[])manager.GetObject("winipos_rc");
                MemoryStream stream = null;
                StreamReader reader = null;
                try
                {
                    stream = new MemoryStream(rcData);
                    reader = new StreamReader(stream);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Only lines of the form digits, comma, quote are used. The key is the
                        // number of up to 5 digits, and the text lies between the first and last
                        // quote. A repeated key makes Hashtable.Add throw, which ends in
                        // DisAssemException.
                        if (Regex.IsMatch(line, "^\\d{1,5}[,]{1}[\"]{1}"))
                        {
                            int pos = line.IndexOf(",");
                            int key = Convert.ToInt32(line.Substring(0, pos));
                            pos = line.IndexOf("\"");
                            int endPos = line.LastIndexOf("\"");
                            string text = line.Substring(pos + 1, (endPos - pos) - 1);
                            RCTexte.Add(key, text);
                        }
                    }
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw new DisAssemException("Kann ressource nicht laden.");
            }
        }
    }
}
