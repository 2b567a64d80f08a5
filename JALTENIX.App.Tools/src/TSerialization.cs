using System;
using System.IO;
using System.Xml.Serialization;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Static helpers that turn objects to XML and back through XmlSerializer; most failures are
    /// written to the console by DumpException rather than thrown.
    /// </summary>
    public static class TSerialization
    {
        /// <summary>
        /// Using a System.Xml.Serialization.XmlSerializer component, serializes data from
        /// anonymous data type instantiations to XML.
        /// </summary>
        /// <param name="SourceData">Assign "SourceData" argument with data to be serialized</param>
        /// <returns>XML string serialized from SourceData argument</returns>
        public static string SerializeToXml(Object SourceData)
        {
            // A null object has no runtime type to build a serializer from, so it yields an empty
            // string instead of XML.
            if (SourceData == null) return string.Empty;
            try
            {
                StringWriter ttw = new StringWriter();
                // The serializer is built from the runtime type, not the declared Object, so a
                // derived instance serializes with its own members.
                XmlSerializer ttxmlser = new XmlSerializer(SourceData.GetType());
                ttxmlser.Serialize(ttw, SourceData);
                return ttw.ToString();
            }
            catch (Exception exc)
            {
                // Any serialization failure is reported to the console and turns into an empty
                // string, so callers cannot tell a failure apart from null input.
                DumpException(exc);
                return string.Empty;
            }
        }

        /// <summary>
        /// Using a System.Xml.Serialization.XmlSerializer component, serializes data from
        /// anonymous data type instantiations to XML.
        /// </summary>
        /// <param name="SourceData">Assign "SourceData" argument with data to be serialized</param>
        /// <param name="anXmlFilePath">File path to Xml file to which to Serialized data will be saved</param>
        public static bool SerializeToXmlFile(Object SourceData, string anXmlFilePath)
        {
            // Returns false for null input or any failure; true only once the whole object has
            // been written and the file closed.
            if (SourceData == null) return false;
            try
            {
                XmlSerializer ttxmlser = new XmlSerializer(SourceData.GetType());
                // File.CreateText overwrites an existing file; if serialization then throws, the
                // file is left truncated or partial.
                using (TextWriter ttw = File.CreateText(anXmlFilePath))
                {
                    ttxmlser.Serialize(ttw, SourceData);
                }
                return true;
            }
            catch (Exception exc)
            {
                DumpException(exc);
                return false;
            }
        }

        /// <summary>
        /// Saves the specified XML data to a file.
        /// </summary>
        /// <param name="XmlData">XML string serialized from SourceData argument</param>
        /// <param name="FileName">The location of the file where you want to save the XML document</param>
        public static void SaveToXml(string XmlData, string FileName)
        {
            try
            {
                System.Xml.XmlDocument ttDoc = new System.Xml.XmlDocument();
                // With no resolver, external DTDs and entities named in the XML are not fetched
                // while loading.
                ttDoc.XmlResolver = null;
                // Loading parses the text first, so malformed XML throws here and nothing is
                // written to the file.
                ttDoc.LoadXml(XmlData);
                Console.WriteLine("Saving data to Xml file {0}", FileName);
                ttDoc.Save(FileName);
            }
            catch (Exception exc)
            {
                DumpException(exc);
                // Rethrowing with "throw exc" resets the stack trace to this method; the console
                // dump above keeps the original trace.
                throw exc;
            }
        }

        /// <summary>
        /// Validates the specified XML data by loading it into an XML document.
        /// </summary>
        /// <param name="XmlData">XML string serialized ot returned from DeserializedFromXml method</param>
        /// <returns>XML data as a valid string</returns>
        public static string GetXmlDataValidated(string XmlData)
        {
            // Throws XmlException when the text is not well-formed; on success the returned text
            // is the document as re-serialized by XmlDocument, not the input unchanged.
            System.Xml.XmlDocument ttDoc = new System.Xml.XmlDocument();
            ttDoc.XmlResolver = null;
            ttDoc.LoadXml(XmlData);
            return ttDoc.InnerXml;
        }

        /// <summary>
        /// Loads the XML document that resides at the array of all characters in the specified file
        /// </summary>
        /// <param name="FileName">XML the value will contain the XML document that resides </param>
        public static string LoadFromXml(string FileName)
        {
            System.Xml.XmlDocument ttXmlDoc = new System.Xml.XmlDocument();
            ttXmlDoc.XmlResolver = null;
            ttXmlDoc.Load(FileName);
            // OuterXml includes the XML declaration if the file has one.
            return ttXmlDoc.OuterXml;
        }

        /// <summary>
        /// Using a System.Xml.Serialization.XmlSerializer component, it will deserialize an
        /// XML string into an anonymous data type instantiation.  
        /// </summary>
        public static Object DeserializeFromXml(string SourceXmlStr, Type TargetDataType)
        {
            // Null or empty text yields null rather than a deserialization error; malformed XML
            // still throws.
            if (string.IsNullOrEmpty(SourceXmlStr)) return null;
            StringReader strread = new StringReader(SourceXmlStr);
            XmlSerializer serializer = new XmlSerializer(TargetDataType);
            return serializer.Deserialize(strread);
        }

        /// <summary>
        /// Using a System.Xml.Serialization.XmlSerializer component, it will deserialize an
        /// XML string into an anonymous data type instantiation.
        /// </summary>
        /// <param name="SourceXmlFilePath">Path to hmi properties packet file from which to deserialize.</param>
        /// <param name="TargetDataType">Target Data Type of the packet to be deserialized</param>
        /// <returns>Deserialized object.</returns>
        public static Object DeserializeFromXmlFile(string SourceXmlFilePath, Type TargetDataType)
        {
            // Reads the whole file into memory; a missing file throws, an empty file returns null.
            string ttSourceXmlStr = File.ReadAllText(SourceXmlFilePath);
            if (string.IsNullOrEmpty(ttSourceXmlStr)) return null;
            StringReader strread = new StringReader(ttSourceXmlStr);
            XmlSerializer serializer = new XmlSerializer(TargetDataType);
            return serializer.Deserialize(strread);
        }
        
        /// <summary>
        /// Serializes data from an anonymous data type instantiation to Xml and returns
        /// a byte stream containing that data as a byte array.
        /// </summary>
        /// <param name="SourceData">Any anonymous data type object to be serialized</param>
        /// <returns>Byte array containing serialized results</returns>
        public static Byte[] SerializeToXmlAsByteStream(Object SourceData)
        {
            // Unlike the string variant, null input gives null here, not an empty result.
            if (SourceData == null) return null;
            MemoryStream SourceByteStream = new MemoryStream();
            try
            {
                XmlSerializer ttSrcSerializer = new XmlSerializer(SourceData.GetType());
                ttSrcSerializer.Serialize(SourceByteStream, SourceData);
            }
            catch (Exception exc)
            {
                // After a failure the stream may already hold part of the output, so null is
                // returned instead of a partial or empty array.
                DumpException(exc);
                return null;
            }

            return SourceByteStream.ToArray();
        }

        /// <summary>
        /// DeserializeFromXmlByteStream
        /// Deserializes Xml data contained in a byte array into an anonymous data type instance.
        /// </summary>
        /// <param name="SourceXmlByteArr">A byte array containing Xml data</param>
        /// <param name="TargetDataType">Data type that was object that was serialized into SourceXmlByteArr</param>
        /// <returns>Deserialized Xml data contained in SourceXmlByteArr</returns>
        public static Object DeserializeFromXmlByteStream(Byte[] SourceXmlByteArr, Type TargetDataType)
        {
            if (SourceXmlByteArr == null) return null;
            object TargetData = null;
            MemoryStream SourceByteStream = new MemoryStream();
            try
            {
                SourceByteStream.Write(SourceXmlByteArr, 0, SourceXmlByteArr.Length);
                // The stream must be rewound after writing, or the deserializer would start
                // reading at the end and find no data.
                SourceByteStream.Seek(0, System.IO.SeekOrigin.Begin);
                XmlSerializer ttSrcSerializer = new XmlSerializer(TargetDataType);
                TargetData = ttSrcSerializer.Deserialize(SourceByteStream);
            }
            catch (Exception exc)
            {
                // Only an exact InvalidOperationException is matched; subclasses fall through to
                // the console dump.
                if (exc.GetType() == typeof(InvalidOperationException))
                {
                    // This message text is the one the serializer gives when the element at line
                    // 2, column 2 does not match the target type; the match depends on English
                    // exception text.
                    if (exc.Message.Contains("There is an error in XML document (2, 2)."))
                        throw new Exception("Deprecated or non-expected XML format.  Cannot deserialize it.");
                }
                DumpException(exc);
            }

            // Any other failure leaves the result null, so null means either a null input or a
            // failed deserialization.
            return TargetData;
        }

        #region error reporting
        /// <summary>
        /// Prints the outer exception and then walks the whole InnerException chain, one block per
        /// level.
        /// </summary>
        public static void DumpException(Exception exc)
        {
            Console.WriteLine("--------- Outer Exception Data ---------");
            WriteExceptionInfo(exc);

            while (exc.InnerException != null)
            {
                Console.WriteLine("--------- Inner Exception Data ---------");
                WriteExceptionInfo(exc.InnerException);
                exc = exc.InnerException;
                Console.WriteLine("----------------------------------------");
            }
        }

        public static void WriteExceptionInfo(Exception exc)
        {
            if (exc != null)
            {
                Console.WriteLine("Exception.. : {0}", exc.GetType().FullName);
                Console.WriteLine("Message.... : {0}", exc.Message);
                Console.WriteLine("Source..... : {0}", exc.Source);
                Console.WriteLine("TargetSite. : {0}", exc.TargetSite);
                Console.WriteLine("StrackTrace : \n{0}", exc.StackTrace);
            }
        }
        #endregion error reporting
    }
}
