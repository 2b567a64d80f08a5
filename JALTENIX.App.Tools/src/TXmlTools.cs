using System.Xml;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Writes and reads XML text files.
    /// </summary>
    public static class TXmlTools
    {
        /// <summary>
        /// Saves the XML text to the file, indented. Text that is not well-formed XML throws
        /// XmlException and writes nothing.
        /// </summary>
        public static void SaveToXml(string aXml, string aFilePath)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(aXml);
            document.Save(aFilePath);
        }

        /// <summary>
        /// The XML text of the file.
        /// </summary>
        public static string LoadFromXmlFile(string aFilePath)
        {
            XmlDocument document = new XmlDocument();
            document.Load(aFilePath);
            return document.OuterXml;
        }
    }
}
