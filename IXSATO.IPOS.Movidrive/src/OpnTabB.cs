/*
 * Sets up the operation table with TEXTLEN_VAR 5, LEN_HEXPROG 0x1f40 and ANZ_IPOSVARS 0x400. It
 * loads Tab from the resource winipos0_bin and the numbered texts from winipos0_rc, in the same
 * layouts that OpnTabA reads. Every failure, including a missing resource, a bad count or a
 * repeated text number, is rethrown as DisAssemException.
 */
namespace IXSATO.IPOS.Movidrive
{
    using IXSATO.Utilities;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Text.RegularExpressions;

    public class OpnTabB : OpnTab
    {
        public OpnTabB()
        {
            TEXTLEN_VAR = 5;
            LEN_HEXPROG = 0x1f40;
            ANZ_IPOSVARS = 0x400;
            // Positions parse with '.' as the decimal separator whatever the system culture.
            nfi = new System.Globalization.CultureInfo("", false).NumberFormat;
            nfi.NumberDecimalSeparator = ".";
            string name = Assembly.GetExecutingAssembly().GetName().Name;
            ResourceManager manager = new ResourceManager(name + ".winipos", Assembly.GetExecutingAssembly());
            try
            {
                byte[] binData = (byte[])manager.GetObject("winipos0_bin");
                // The entry count is the word at bytes 9 (low) and 10 (high), and only 1 to 100
                // entries are accepted.
                ushort count = UtilsNet.MakeWord(binData[9], binData[10]);
                if ((count != 0) && (count <= 100))
                {
                    Tab = new OpnEintrag[count];
                    for (ushort entry = 0; entry < count; entry++)
                    {
                        System.Text.Encoding encoding = System.Text.Encoding.Default;
                        byte[] nameBytes = new byte[0x32];
                        // Each 0x37-byte record starts at 11 + entry * 0x37. It holds five bytes
                        // for OpnEintrag followed by a 50-byte name, whose trailing NULs are
                        // trimmed.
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
                byte[] rcData = (byte[])manager.GetObject("winipos0_rc");
                MemoryStream stream = null;
                StreamReader reader = null;
                try
                {
                    stream = new MemoryStream(rcData);
                    reader = new StreamReader(stream);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // A line such as 123,"text" maps 123 to text, taken between the first and
                        // the last quote. Other lines are skipped.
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
