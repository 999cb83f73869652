/*
 * Stores a list of file names and writes it to, or reads it from, an XML file through
 * XmlSerializer. Serialize reports any failure only as false, and Deserialize reports one only as
 * null. Both swallow the exception, so callers learn that an operation failed but not why.
 * Deserialize also returns null when the file does not exist.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Collections;

namespace PreInstaller
{
    public class FilesList
    {
        // member --------------------------------------------------------------
        public string[] Files = null;

        // constructor ---------------------------------------------------------
        public FilesList()
        {
        }

        // constructor ---------------------------------------------------------
        public FilesList(string[] files)
        {
            // The input {"a", null, "b"} yields Files {"a", "b"}, and a null array throws in the
            // foreach.
            ArrayList temp_list = new ArrayList();
            foreach (string sfile in files)
            {
                if (sfile != null)
                {
                    temp_list.Add(sfile);
                }
            }
            Files = (string[])temp_list.ToArray(typeof(string));
        }

        // method --------------------------------------------------------------
        public bool Serialize(string filename)
        {
            bool ret = false;
            TextWriter writer = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(FilesList));
                // falls File existent ist, soll es überschrieben werden
                if (File.Exists(filename))
                    File.SetAttributes(filename, FileAttributes.Normal);

                // Passing false makes the writer overwrite rather than append. An existing
                // read-only file was reset to Normal beforehand so that it can be opened here.
                writer = new StreamWriter(filename, false, System.Text.Encoding.GetEncoding("ISO-8859-1"));
                serializer.Serialize(writer, this);

                // Closing and nulling the writer on success keeps the finally block from closing
                // it twice. If Serialize throws, the finally block still closes it.
                writer.Close();
                writer = null;
                ret = true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }

            return ret;
        }

        // static method -------------------------------------------------------
        public static FilesList Deserialize(string filename)
        {
            FilesList files = null;
            FileStream stream = null;

            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(FilesList));
                if (File.Exists(filename))
                {
                    // A missing file skips this and leaves files null, the same result as a read
                    // or parse error.
                    stream = new FileStream(filename, FileMode.Open, FileAccess.Read);                    

                    files = (FilesList)deserializer.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                // The finally block still runs after this return, so the stream is closed on
                // failure too.
                return null;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            return files;
        }
    }
}
