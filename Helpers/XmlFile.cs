/*
 * Keeps a small XML settings file in the VictoriaID folder under STORE_DATA_FOLDER and reads or
 * writes the text of single elements in it. Both accessors first call checkXmlFile, which creates
 * the file through writeToXml, or regenerates it when it has three lines or fewer. That writer
 * takes the device id from the matching INI file or makes a random one, and leaves the sync date
 * and printer empty.
 */
using System;
using System.IO;
using System.Xml;

namespace Helpers
{
    public static class XmlFile
    { 
        
        public static string XmlReadValue(string node, string key)   
    {  
        string xmlPath = Consts.SystemConsts.STORE_DATA_FOLDER + "\\VictoriaID" + @"\VictoriaID.xml";        
        // Returned unchanged when the file is absent and could not be created.
        string valor = "ERROR";


        if (checkXmlFile())
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTDs or external entities referenced by the file are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlPath);
            // The XPath matches the first key element under any node element. If none exists,
            // SelectSingleNode returns null and reading InnerText throws, which this method does
            // not catch.
            valor = xmlDoc.SelectSingleNode("//" + node + "/" + key).InnerText;
        }
        return valor;
    }
        public static void XmlWriteValue(string node, string key, string value)
        {
            try
            {
                string xmlPath = Consts.SystemConsts.STORE_DATA_FOLDER + "\\VictoriaID" + @"\VictoriaID.xml";

                if (checkXmlFile())
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(xmlPath);

                    // A missing element throws here, and the catch below discards the exception,
                    // so nothing is saved.
                    xmlDoc.SelectSingleNode("//" + node + "/" + key).InnerText = value;
                    xmlDoc.Save(xmlPath);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// A missing file, or one of three lines or fewer, is first rewritten with defaults; false
        /// only when a missing file could not be written.
        /// </summary>
        public static bool checkXmlFile()
        {
           
            string xmlPath = Consts.SystemConsts.STORE_DATA_FOLDER + "\\VictoriaID" + @"\VictoriaID.xml";

            if (File.Exists(xmlPath))
            {
                if (File.ReadAllLines(xmlPath).Length <= 3)
                {
                    writeToXml();
                }
                return true;
            }

            writeToXml();
            // After a write attempt, the file's existence is the only sign of success, since
            // writeToXml swallows its errors.
            return File.Exists(xmlPath);
        }

        private static void writeToXml()
        {
            string xmlPath = Consts.SystemConsts.STORE_DATA_FOLDER + "\\VictoriaID" + @"\VictoriaID.xml";

            string deviceId = "";
            try 
            {
                deviceId = Helpers.IniFile.IniReadValue(Consts.SystemConsts.STORE_DATA_FOLDER + @"/VictoriaID/VictoriaID.ini", "DEVICE", "DeviceID");
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                XmlWriter writer = XmlWriter.Create(xmlPath, settings);
                writer.WriteStartDocument();
                writer.WriteComment("Archivo generado automáticamente. No modificar a menos que sepa lo que está haciendo.");
                writer.WriteComment("La edición de este archivo puede resultar en el mal funcionamiento del programa");

                writer.WriteStartElement("Configuracion");
                writer.WriteStartElement("DEVICE");
                if (deviceId != "")
                {
                    writer.WriteElementString("DeviceID", deviceId);
                }
                else
                {
                    // Without an INI value, the id is nine random characters in groups of three,
                    // for example "K7Q-2ZB-9XA".
                    writer.WriteElementString("DeviceID", Utils.SplitInParts(Utils.RandomString(9), 3));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("SYNCHRONIZE");

                writer.WriteElementString("SynchronizeDate","");
                writer.WriteEndElement();
                writer.WriteStartElement("IMPRESORA");
                writer.WriteElementString("Impresora", "");
                writer.WriteEndElement();
              
                writer.WriteEndElement();

                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
            
            
     
            }
            catch (Exception)
            {
            }
        }
     
    }

   
}
