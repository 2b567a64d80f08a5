/*
 * Converts a fitting report between string dictionaries and an XML document, in both directions.
 * The public dictionaries hold the report: four flat sections keyed by field name, and two
 * two-element arrays that hold one fitting and one instrument dictionary per side. The Left/Right
 * properties are views onto those arrays. GetXmlFromData walks every section in a fixed order and
 * joins escaped values into one XML string. GetDataFromXml reads such a string forward with an
 * XPath navigator and fills the dictionaries with the same keys the writer reads, handing each
 * instrument subsection to a private Get helper. Composite keys such as Memory2_EQ03 or
 * Startup_Delay are the contract between the two directions.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml;
using System.Security;
using JALTENIX.App.Types;

namespace ezFIT.Reports
{
   /// <summary>
   /// Fill an instance either in the caller before GetXmlFromData, or with one call to
   /// GetDataFromXml on a fresh object. The reader stores values with Dictionary.Add, which throws
   /// on keys that are already present.
   /// </summary>
   public class TReportData
   {
      #region Proeprties -----------------------------------------------------------------------------------------
      /// <summary>
      /// Report header section; the writer requires the key Company.
      /// </summary>
      public Dictionary<String, String> Header { get; set; }
      /// <summary>
      /// Patient fields keyed by element name. The writer requires every field it emits, including
      /// Notes, which it writes outside PatientInfo as a separate Notes element after the
      /// audiograms.
      /// </summary>
      public Dictionary<String, String> PatientInfo { get; set; }
      /// <summary>
      /// Insurance fields. The two insurer entries use dotted keys such as Insurance1.Company,
      /// which the writer nests under Insurance1 and Insurance2 elements.
      /// </summary>
      public Dictionary<String, String> Insurance { get; set; }
      /// <summary>
      /// Audiogram values keyed as Chart_&lt;side&gt; and &lt;frequency name&gt;.&lt;side&gt;. The
      /// writer requires a chart and a level for every TFreq10 value on both sides.
      /// </summary>
      public Dictionary<String, String> AudiologicalInfo { get; set; }

      /// <summary>
      /// The per-side accessors index the arrays with the TSide value cast to Int32. They assume
      /// the two sides map to indices 0 and 1 and that the arrays hold at least two dictionaries.
      /// Setting one replaces that array slot.
      /// </summary>
      public Dictionary<String, String> FittingLeft
      {
         get { return this.Fittings[(Int32)TSide.Left]; }
         set { this.Fittings[(Int32)TSide.Left] = value; }
      }
      public Dictionary<String, String> FittingRight
      {
         get { return this.Fittings[(Int32)TSide.Right]; }
         set { this.Fittings[(Int32)TSide.Right] = value; }
      }
      public Dictionary<String, String> InstrumentLeft
      {
         get { return this.Instruments[(Int32)TSide.Left]; }
         set { this.Instruments[(Int32)TSide.Left] = value; }
      }
      public Dictionary<String, String> InstrumentRight
      {
         get { return this.Instruments[(Int32)TSide.Right]; }
         set { this.Instruments[(Int32)TSide.Right] = value; }
      }
      /// <summary>
      /// Per-side fitting dictionaries indexed by (Int32)TSide. Every key here is optional: the
      /// writer emits only the keys that are present.
      /// </summary>
      public Dictionary<String, String>[] Fittings { get; set; }
      /// <summary>
      /// Per-side instrument dictionaries using composite keys such as Memory1_EQ01, Memory1_CR1 or
      /// Startup_Delay. All of them are optional for the writer.
      /// </summary>
      public Dictionary<String, String>[] Instruments { get; set; }

      #endregion


      #region Construction ---------------------------------------------------------------------------------------
      /// <summary>
      /// Starts every section empty, so the reader can Add into it and the writer's ContainsKey
      /// checks find nothing. The required flat keys must still be filled before writing.
      /// </summary>
      public TReportData()
      {
         this.Header = new Dictionary<String, String>();
         this.PatientInfo = new Dictionary<string, string>();
         this.Insurance = new Dictionary<string, string>();
         this.AudiologicalInfo = new Dictionary<string, string>();
         this.Fittings = new Dictionary<string, string>[2] { new Dictionary<string, string>(), new Dictionary<string, string>() };
         this.Instruments = new Dictionary<string, string>[2] { new Dictionary<string, string>(), new Dictionary<string, string>() };
      }
      #endregion

      /// <summary>
      /// Builds the report by string concatenation in a fixed element order, with Report as the
      /// root. GetDataFromXml depends on that order because it only moves forward. Flat sections
      /// use the indexer, so a missing required key throws KeyNotFoundException. Per-side sections
      /// check ContainsKey and leave out absent elements, but container elements such as
      /// GeneralInfo, Equalizers and each MemoryN are always written, possibly empty. The
      /// indentation spaces in the literals become whitespace text between elements.
      /// </summary>
      public String GetXmlFromData()
      {
         String xml = "<Report>";
         xml += "<Header>";
         // EscapeText replaces markup characters, so a value like A&B comes out as A&amp;B. A null
         // value yields null, which concatenates as an empty element.
         xml += "    <Company>" + EscapeText(this.Header["Company"]) + "</Company>";
         xml += "</Header>";

         xml += "<PatientInfo>";
         xml += "  <Name>" + EscapeText(this.PatientInfo["Name"]) + "</Name>";
         xml += "  <ID>" + EscapeText(this.PatientInfo["ID"]) + "</ID>";
         xml += "  <SSN>" + EscapeText(this.PatientInfo["SSN"]) + "</SSN>";
         xml += "  <BirthDate>" + EscapeText(this.PatientInfo["BirthDate"]) + "</BirthDate>";
         xml += "  <Gender>" + EscapeText(this.PatientInfo["Gender"]) + "</Gender>";
         xml += "  <Occupation>" + EscapeText(this.PatientInfo["Occupation"]) + "</Occupation>";
         xml += "  <Address>" + EscapeText(this.PatientInfo["Address"]) + "</Address>";
         xml += "  <Email>" + EscapeText(this.PatientInfo["Email"]) + "</Email>";
         xml += "  <PhoneWork>" + EscapeText(this.PatientInfo["PhoneWork"]) + "</PhoneWork>";
         xml += "  <PhoneHome>" + EscapeText(this.PatientInfo["PhoneHome"]) + "</PhoneHome>";
         xml += "  <PhoneMobile>" + EscapeText(this.PatientInfo["PhoneMobile"]) + "</PhoneMobile>";
         xml += "  <Fax>" + EscapeText(this.PatientInfo["Fax"]) + "</Fax>";
         xml += "</PatientInfo>";

         xml += "<Insurance>";
         xml += "  <Physician>" + EscapeText(this.Insurance["Physician"]) + "</Physician>";
         xml += "  <Referral>" + EscapeText(this.Insurance["Referral"]) + "</Referral>";
         // Both insurer entries use the same child names, Company and Number. When the XML is read
         // back, only their position tells them apart.
         xml += "  <Insurance1>";
         xml += "    <Company>" + EscapeText(this.Insurance["Insurance1.Company"]) + "</Company>";
         xml += "    <Number>" + EscapeText(this.Insurance["Insurance1.Number"]) + "</Number>";
         xml += "  </Insurance1>";
         xml += "  <Insurance2>";
         xml += "    <Company>" + EscapeText(this.Insurance["Insurance2.Company"]) + "</Company>";
         xml += "    <Number>" + EscapeText(this.Insurance["Insurance2.Number"]) + "</Number>";
         xml += "  </Insurance2>";
         xml += "  <Other>" + EscapeText(this.Insurance["Other"]) + "</Other>";
         xml += "</Insurance>";

         xml += "<AudiologicalInfo>";
         // Sides are numbered 0 and 1 and cast to TSide. The enum name then becomes both the Side
         // attribute and the key suffix, for example Chart_Left.
         for (Int32 iCounter_Side = 0; iCounter_Side < 2; iCounter_Side++)
         {
            xml += String.Format("<Audiogram Side=\"{0}\">", (TSide)iCounter_Side);
            xml += "  <Chart>" + EscapeText(this.AudiologicalInfo[String.Format("Chart_{0}", (TSide)iCounter_Side)]) + "</Chart>";
            // Walks every TFreq10 value by casting 0 up to the name count. This relies on the
            // enum's values running consecutively from zero.
            for (Int32 iCounter_Freq = 0; iCounter_Freq < Enum.GetNames(typeof(TFreq10)).Length; iCounter_Freq++)
            {
               xml += "  <TonePoint>";
               // The frequency text drops the first four characters of the enum name and then any
               // leading zeros. The reader pads back to four digits and prefixes Freq, so the
               // round trip holds only for names of that form: a name of the form Freq0500 is
               // written as 500 and read back as Freq0500.
               xml += "    <StimulusFrequency>" + ((TFreq10)iCounter_Freq).ToString().Substring(4).TrimStart(new Char[] { '0' }) + "</StimulusFrequency>";
               // The level key joins the frequency enum name and the side with a dot, which is the
               // same key the reader rebuilds.
               xml += "    <StimulusLevel>" + EscapeText(this.AudiologicalInfo[String.Format("{0}.{1}", (TFreq10)iCounter_Freq, (TSide)iCounter_Side)]) + "</StimulusLevel>";
               xml += "  </TonePoint>";
            }
            xml += "</Audiogram>";
         }
         xml += "</AudiologicalInfo>";

         // Notes comes from PatientInfo but is written after the audiograms, and the reader looks
         // for it at that same point in the sequence.
         xml += "<Notes>" + EscapeText(this.PatientInfo["Notes"]) + "</Notes>";

         xml += "<Fittings>";
         for (Int32 iCounter_Side = 0; iCounter_Side < 2; iCounter_Side++)
         {
            xml += String.Format("<Fitting Side=\"{0}\">", (TSide)iCounter_Side);

            xml += "<GeneralInfo>";
            // Each general fitting field is optional and is written only when its key is present
            // for this side.
            if (this.Fittings[iCounter_Side].ContainsKey("FittingChart"))
            {
               xml += "  <FittingChart>" + EscapeText(this.Fittings[iCounter_Side]["FittingChart"]) + "</FittingChart>";
            }
            if (this.Fittings[iCounter_Side].ContainsKey("Date"))
            {
               xml += "  <Date>" + EscapeText(this.Fittings[iCounter_Side]["Date"]) + "</Date>";
            }
            if (this.Fittings[iCounter_Side].ContainsKey("Prescription"))
            {
               xml += "  <Prescription>" + EscapeText(this.Fittings[iCounter_Side]["Prescription"]) + "</Prescription>";
            }
            if (this.Fittings[iCounter_Side].ContainsKey("Software"))
            {
               xml += "  <Software>" + EscapeText(this.Fittings[iCounter_Side]["Software"]) + "</Software>";
            }
            if (this.Fittings[iCounter_Side].ContainsKey("FittingNotes"))
            {
               xml += "  <FittingNotes>" + EscapeText(this.Fittings[iCounter_Side]["FittingNotes"]) + "</FittingNotes>";
            }
            if (this.Fittings[iCounter_Side].ContainsKey("Environment1"))
            {
               xml += "  <Environment1>" + EscapeText(this.Fittings[iCounter_Side]["Environment1"]) + "</Environment1>";
            }
            if (this.Fittings[iCounter_Side].ContainsKey("Environment2"))
            {
               xml += "  <Environment2>" + EscapeText(this.Fittings[iCounter_Side]["Environment2"]) + "</Environment2>";
            }
            if (this.Fittings[iCounter_Side].ContainsKey("Environment3"))
            {
               xml += "  <Environment3>" + EscapeText(this.Fittings[iCounter_Side]["Environment3"]) + "</Environment3>";
            }
            if (this.Fittings[iCounter_Side].ContainsKey("Environment4"))
            {
               xml += "  <Environment4>" + EscapeText(this.Fittings[iCounter_Side]["Environment4"]) + "</Environment4>";
            }
            xml += "</GeneralInfo>";

            // Instrument settings for this side. The subsections below follow the order that the
            // reader's name checks and forward moves expect.
            xml += "<Instrument>";
            if (this.Instruments[iCounter_Side].ContainsKey("Image"))
            {
               xml += "  <Image>" + EscapeText(this.Instruments[iCounter_Side]["Image"]) + "</Image>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Product"))
            {
               xml += "  <Product>" + EscapeText(this.Instruments[iCounter_Side]["Product"]) + "</Product>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Firmware"))
            {
               xml += "  <Firmware>" + EscapeText(this.Instruments[iCounter_Side]["Firmware"]) + "</Firmware>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("FittingType"))
            {
               xml += "  <FittingType>" + EscapeText(this.Instruments[iCounter_Side]["FittingType"]) + "</FittingType>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Style"))
            {
               xml += "  <Style>" + EscapeText(this.Instruments[iCounter_Side]["Style"]) + "</Style>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("StyleMatrix"))
            {
               xml += "  <StyleMatrix>" + EscapeText(this.Instruments[iCounter_Side]["StyleMatrix"]) + "</StyleMatrix>";
            }

            // Write Equilizer Data
            xml += "<Equalizers>";
            // Memory1 to Memory4 are always written, even when a memory holds no bands.
            for (Int32 iCounter_Memory = 1; iCounter_Memory <= 4; iCounter_Memory++)
            {
               xml += String.Format("<Memory{0}>", iCounter_Memory);
               Int32 iCounter = 1;
               // Bands are numbered from 01 in two-digit form, and the scan stops at the first
               // missing number. For example, keys for EQ01, EQ02 and EQ04 produce only bands 01
               // and 02.
               while (this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_EQ{1:00}", iCounter_Memory, iCounter)))
               {
                  // If a band value exists but its _Freq key does not, the indexer throws and the
                  // catch drops that band, while the counter still advances.
                  try
                  {
                     String eq = this.Instruments[iCounter_Side][String.Format("Memory{0}_EQ{1:00}", iCounter_Memory, iCounter)];
                     String freq = this.Instruments[iCounter_Side][String.Format("Memory{0}_EQ{1:00}_Freq", iCounter_Memory, iCounter)];
                     // The band is formatted with two digits to match the padding that GetEQs
                     // applies when it rebuilds the key.
                     xml += String.Format("<EQ Band=\"{0:00}\" Freq=\"{1}\">{2}</EQ>", iCounter, EscapeText(freq), EscapeText(eq));
                  }
                  catch (KeyNotFoundException)
                  { }
                  iCounter++;
               }
               // Gain is optional per memory and follows the bands inside the same Memory element.
               if (this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_Gain", iCounter_Memory)))
               {
                  xml += "<Gain>" + EscapeText(this.Instruments[iCounter_Side][String.Format("Memory{0}_Gain", iCounter_Memory)]) + "</Gain>";
               }
               xml += String.Format("</Memory{0}>", iCounter_Memory);
            }
            xml += "</Equalizers>";

            // Write Compression Details
            xml += "<Compression>";
            for (Int32 iCounter_Memory = 1; iCounter_Memory <= 4; iCounter_Memory++)
            {
               xml += String.Format("<Memory{0}>", iCounter_Memory);
               // CR, TK and MPO values are each numbered from 1 without padding and are written
               // until the first missing channel. For example, Memory3_CR1 and Memory3_CR2 give
               // two CR elements.
               for (Int32 iCounter = 1; this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_CR{1}", iCounter_Memory, iCounter)); iCounter++)
               {
                  if (this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_CR{1}", iCounter_Memory, iCounter)))
                  {
                     xml += String.Format("<CR Channel=\"{0}\">", iCounter) + EscapeText(this.Instruments[iCounter_Side][String.Format("Memory{0}_CR{1}", iCounter_Memory, iCounter)]) + "</CR>";
                  }
               }
               for (Int32 iCounter = 1; this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_TK{1}", iCounter_Memory, iCounter)); iCounter++)
               {
                  if (this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_TK{1}", iCounter_Memory, iCounter)))
                  {
                     xml += String.Format("<TK Channel=\"{0}\">", iCounter) + EscapeText(this.Instruments[iCounter_Side][String.Format("Memory{0}_TK{1}", iCounter_Memory, iCounter)]) + "</TK>";
                  }
               }
               for (Int32 iCounter = 1; this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_MPO{1}", iCounter_Memory, iCounter)); iCounter++)
               {
                  if (this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_MPO{1}", iCounter_Memory, iCounter)))
                  {
                     xml += String.Format("<MPO Channel=\"{0}\">", iCounter) + EscapeText(this.Instruments[iCounter_Side][String.Format("Memory{0}_MPO{1}", iCounter_Memory, iCounter)]) + "</MPO>";
                  }
               }
               xml += String.Format("</Memory{0}>", iCounter_Memory);
            }
            xml += "</Compression>";

            // Write Input
            xml += "<Input>";
            // Unlike the other subsections, Input writes a MemoryN element only when that memory
            // has a value, so some memories may be absent.
            for (Int32 iCounter = 1; iCounter <= 4; iCounter++)
            {
               if (this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_Input", iCounter)))
               {
                  xml += String.Format("<Memory{0}>", iCounter) + EscapeText(this.Instruments[iCounter_Side][String.Format("Memory{0}_Input", iCounter)]) + String.Format("</Memory{0}>", iCounter);
               }
            }
            xml += "</Input>";

            // Write Adaptive
            xml += "<Adaptive>";
            // Adaptive features are optional per memory. On reading, the Adaptive element is
            // matched by exact name so that the AdaptiveDir children are not mistaken for it.
            for (Int32 iCounter_Memory = 1; iCounter_Memory <= 4; iCounter_Memory++)
            {
               xml += String.Format("<Memory{0}>", iCounter_Memory);
               if (this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_FeedbackCancellation", iCounter_Memory)))
               {
                  xml += "<FeedbackCancellation>" + EscapeText(this.Instruments[iCounter_Side][String.Format("Memory{0}_FeedbackCancellation", iCounter_Memory)]) + "</FeedbackCancellation>";
               }
               if (this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_NoiseReduction", iCounter_Memory)))
               {
                  xml += "<NoiseReduction>" + EscapeText(this.Instruments[iCounter_Side][String.Format("Memory{0}_NoiseReduction", iCounter_Memory)]) + "</NoiseReduction>";
               }
               if (this.Instruments[iCounter_Side].ContainsKey(String.Format("Memory{0}_AdaptiveDir", iCounter_Memory)))
               {
                  xml += "<AdaptiveDir>" + EscapeText(this.Instruments[iCounter_Side][String.Format("Memory{0}_AdaptiveDir", iCounter_Memory)]) + "</AdaptiveDir>";
               }
               xml += String.Format("</Memory{0}>", iCounter_Memory);
            }
            // AD_Sens is a single per-side value placed after the four memories; the reader
            // reaches it by moving forward past Memory4.
            if (this.Instruments[iCounter_Side].ContainsKey("AD_Sens"))
            {
               xml += "<AD_Sens>" + EscapeText(this.Instruments[iCounter_Side]["AD_Sens"]) + "</AD_Sens>";
            }
            xml += "</Adaptive>";

            // Write Startup
            xml += "<Startup>";
            // Startup, Coupling, Indicators and ManualControls use section-prefixed keys, while
            // their element names drop the prefix. Indicators_Freq is written as Frequency.
            if (this.Instruments[iCounter_Side].ContainsKey("Startup_Delay"))
            {
               xml += "  <Delay>" + EscapeText(this.Instruments[iCounter_Side]["Startup_Delay"]) + "</Delay>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Startup_Level"))
            {
               xml += "  <Level>" + EscapeText(this.Instruments[iCounter_Side]["Startup_Level"]) + "</Level>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Startup_VCPosition"))
            {
               xml += "  <VCPosition>" + EscapeText(this.Instruments[iCounter_Side]["Startup_VCPosition"]) + "</VCPosition>";
            }
            xml += "</Startup>";

            // Write Coupling
            xml += "<Coupling>";
            if (this.Instruments[iCounter_Side].ContainsKey("Coupling_TubingType"))
            {
               xml += "  <TubingType>" + EscapeText(this.Instruments[iCounter_Side]["Coupling_TubingType"]) + "</TubingType>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Coupling_TubingSize"))
            {
               xml += "  <TubingSize>" + EscapeText(this.Instruments[iCounter_Side]["Coupling_TubingSize"]) + "</TubingSize>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Coupling_DomeSize"))
            {
               xml += "  <DomeSize>" + EscapeText(this.Instruments[iCounter_Side]["Coupling_DomeSize"]) + "</DomeSize>";
            }
            xml += "</Coupling>";

            // Write Indicators
            xml += "<Indicators>";
            if (this.Instruments[iCounter_Side].ContainsKey("Indicators_Freq"))
            {
               xml += "  <Frequency>" + EscapeText(this.Instruments[iCounter_Side]["Indicators_Freq"]) + "</Frequency>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Indicators_Level"))
            {
               xml += "  <Level>" + EscapeText(this.Instruments[iCounter_Side]["Indicators_Level"]) + "</Level>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Indicators_MemoryButton"))
            {
               xml += "  <MemoryButton>" + EscapeText(this.Instruments[iCounter_Side]["Indicators_MemoryButton"]) + "</MemoryButton>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("Indicators_LowBatteryWarning"))
            {
               xml += "  <LowBatteryWarning>" + EscapeText(this.Instruments[iCounter_Side]["Indicators_LowBatteryWarning"]) + "</LowBatteryWarning>";
            }
            xml += "</Indicators>";

            // Write ManualControls
            xml += "<ManualControls>";
            if (this.Instruments[iCounter_Side].ContainsKey("ManualControls_ExternalVC"))
            {
               xml += "  <ExternalVC>" + EscapeText(this.Instruments[iCounter_Side]["ManualControls_ExternalVC"]) + "</ExternalVC>";
            }
            if (this.Instruments[iCounter_Side].ContainsKey("ManualControls_MemoryAccessType"))
            {
               xml += "  <MemoryAccessType>" + EscapeText(this.Instruments[iCounter_Side]["ManualControls_MemoryAccessType"]) + "</MemoryAccessType>";
            }
            xml += "</ManualControls>";

            xml += "</Instrument>";

            xml += "</Fitting>";
         }
         xml += "</Fittings>";

         xml += "</Report>";
         return xml;
      }

      /// <summary>
      /// Fills the dictionaries from XML laid out as the writer produces it. A single navigator
      /// moves forward with MoveToFollowing, which searches in document order and leaves the
      /// position unchanged when nothing matches, so these calls must follow the element order.
      /// Each match is stored with Dictionary.Add, which throws ArgumentException on an existing
      /// key, so this expects a fresh instance and no repeated sections.
      /// </summary>
      public void GetDataFromXml(String XmlData)
      {
         XmlDocument xDoc = new XmlDocument();
         // LoadXml throws XmlException on malformed input before any dictionary is touched.
         xDoc.LoadXml(XmlData);
         String ns = xDoc.DocumentElement.NamespaceURI;

         XPathNavigator xNav = xDoc.CreateNavigator();

         // The first Company in document order belongs to the header, which is why header fields
         // are read before insurance.
         if (xNav.MoveToFollowing("Company", ""))
         {
            this.Header.Add("Company", xNav.Value);
         }

         // Patient fields are read in the writer's order. Value returns the element's text
         // content.
         if (xNav.MoveToFollowing("Name", ""))
         {
            this.PatientInfo.Add("Name", xNav.Value);
         }
         if (xNav.MoveToFollowing("ID", ""))
         {
            this.PatientInfo.Add("ID", xNav.Value);
         }
         if (xNav.MoveToFollowing("SSN", ""))
         {
            this.PatientInfo.Add("SSN", xNav.Value);
         }
         if (xNav.MoveToFollowing("BirthDate", ""))
         {
            this.PatientInfo.Add("BirthDate", xNav.Value);
         }
         if (xNav.MoveToFollowing("Gender", ""))
         {
            this.PatientInfo.Add("Gender", xNav.Value);
         }
         if (xNav.MoveToFollowing("Occupation", ""))
         {
            this.PatientInfo.Add("Occupation", xNav.Value);
         }
         if (xNav.MoveToFollowing("Address", ""))
         {
            this.PatientInfo.Add("Address", xNav.Value);
         }
         if (xNav.MoveToFollowing("Email", ""))
         {
            this.PatientInfo.Add("Email", xNav.Value);
         }
         if (xNav.MoveToFollowing("PhoneWork", ""))
         {
            this.PatientInfo.Add("PhoneWork", xNav.Value);
         }
         if (xNav.MoveToFollowing("PhoneHome", ""))
         {
            this.PatientInfo.Add("PhoneHome", xNav.Value);
         }
         if (xNav.MoveToFollowing("PhoneMobile", ""))
         {
            this.PatientInfo.Add("PhoneMobile", xNav.Value);
         }
         if (xNav.MoveToFollowing("Fax", ""))
         {
            this.PatientInfo.Add("Fax", xNav.Value);
         }

         if (xNav.MoveToFollowing("Physician", ""))
         {
            this.Insurance.Add("Physician", xNav.Value);
         }
         if (xNav.MoveToFollowing("Referral", ""))
         {
            this.Insurance.Add("Referral", xNav.Value);
         }
         // This Company and Number pair is found by position after Referral and gives the first
         // insurer; the next pair gives the second insurer.
         if (xNav.MoveToFollowing("Company", ""))
         {
            this.Insurance.Add("Insurance1.Company", xNav.Value);
         }
         if (xNav.MoveToFollowing("Number", ""))
         {
            this.Insurance.Add("Insurance1.Number", xNav.Value);
         }
         if (xNav.MoveToFollowing("Company", ""))
         {
            this.Insurance.Add("Insurance2.Company", xNav.Value);
         }
         if (xNav.MoveToFollowing("Number", ""))
         {
            this.Insurance.Add("Insurance2.Number", xNav.Value);
         }
         if (xNav.MoveToFollowing("Other", ""))
         {
            this.Insurance.Add("Other", xNav.Value);
         }


         // Each iteration continues from the previous Audiogram, so audiograms are consumed in
         // document order. When none remain, the navigator stays where it is for the Notes search.
         while (xNav.MoveToFollowing("Audiogram", ""))
         {
            // A missing Side attribute gives an empty string, and that or any text other than
            // Right falls back to Left.
            TSide side = (xNav.GetAttribute("Side", "") == "Right") ? TSide.Right : TSide.Left;
            String stimFreq = String.Empty, stimLevel = String.Empty;

            // SelectChildren iterates the direct children without moving xNav, so the next
            // MoveToFollowing continues from this Audiogram.
            XPathNodeIterator xNodes = xNav.SelectChildren(XPathNodeType.Element);
            foreach (XPathNavigator xNode in xNodes)
            {
               // Because the match uses Contains, any child whose name includes Chart is stored
               // under Chart_<side>.
               if (xNode.Name.Contains("Chart"))
               {
                  this.AudiologicalInfo.Add(String.Format("Chart_{0}", side), xNode.Value);
               }
               if (xNode.Name.Contains("TonePoint"))
               {
                  XPathNodeIterator xToneNodes = xNode.SelectChildren(XPathNodeType.Element);
                  foreach (XPathNavigator xToneNode in xToneNodes)
                  {
                     if (xToneNode.Name.Contains("StimulusFrequency"))
                     {
                        // Frequencies are left-padded to four digits, so 500 becomes 0500, to
                        // rebuild the Freq-prefixed key.
                        stimFreq = xToneNode.Value.PadLeft(4, '0');
                     }
                     if (xToneNode.Name.Contains("StimulusLevel"))
                     {
                        stimLevel = xToneNode.Value;
                        // A level is stored only if a frequency came before it. The frequency is
                        // then cleared, so each level uses exactly one frequency: 500 followed by
                        // 20 gives Freq0500.Left = 20 on the left side.
                        if (stimFreq != String.Empty)
                        {
                           this.AudiologicalInfo.Add(String.Format("Freq{0}.{1}", stimFreq, side), stimLevel);
                           stimFreq = String.Empty;
                        }
                     }
                  }
               }

            }
         }
                  
         
         // Notes is read after the audiograms because the writer places it there.
         if (xNav.MoveToFollowing("Notes", ""))
         {
            this.PatientInfo.Add("Notes", xNav.Value);
         }


         // Each Fitting element is handled once, and its side selects which of the two per-side
         // dictionaries receives the values.
         while (xNav.MoveToFollowing("Fitting", ""))
         {
            TSide side = xNav.GetAttribute("Side", "") == "Right" ? TSide.Right : TSide.Left;

            // Get all child nodes
            XPathNodeIterator xNodes = xNav.Select("descendant::*");
            // All descendants are tested by name substring, so the checks below also fire for
            // elements nested at any depth.
            foreach (XPathNavigator xNode in xNodes)
            {
               if (xNode.Name.Contains("FittingChart"))
               {
                  Fittings[(Int32)side].Add("FittingChart", xNode.Value);
               }
               // Any descendant whose name includes Date is stored under Date.
               if (xNode.Name.Contains("Date"))
               {
                  Fittings[(Int32)side].Add("Date", xNode.Value);
               }
               if (xNode.Name.Contains("Prescription"))
               {
                  Fittings[(Int32)side].Add("Prescription", xNode.Value);
               }
               if (xNode.Name.Contains("Software"))
               {
                  Fittings[(Int32)side].Add("Software", xNode.Value);
               }
               if (xNode.Name.Contains("FittingNotes"))
               {
                  Fittings[(Int32)side].Add("FittingNotes", xNode.Value);
               }
               if (xNode.Name.Contains("Environment1"))
               {
                  Fittings[(Int32)side].Add("Environment1", xNode.Value);
               }
               if (xNode.Name.Contains("Environment2"))
               {
                  Fittings[(Int32)side].Add("Environment2", xNode.Value);
               }
               if (xNode.Name.Contains("Environment3"))
               {
                  Fittings[(Int32)side].Add("Environment3", xNode.Value);
               }
               if (xNode.Name.Contains("Environment4"))
               {
                  Fittings[(Int32)side].Add("Environment4", xNode.Value);
               }

               if (xNode.Name.Contains("Image"))
               {
                  Instruments[(Int32)side].Add("Image", xNode.Value);
               }
               if (xNode.Name.Contains("Product"))
               {
                  Instruments[(Int32)side].Add("Product", xNode.Value);
               }
               if (xNode.Name.Contains("Firmware"))
               {
                  Instruments[(Int32)side].Add("Firmware", xNode.Value);
               }
               if (xNode.Name.Contains("FittingType"))
               {
                  Instruments[(Int32)side].Add("FittingType", xNode.Value);
               }
               // Style is compared exactly because StyleMatrix also contains Style. A Contains
               // test would add a second Style key, and Add would throw.
               if (xNode.Name == "Style")
               {
                  Instruments[(Int32)side].Add("Style", xNode.Value);
               }
               if (xNode.Name.Contains("StyleMatrix"))
               {
                  Instruments[(Int32)side].Add("StyleMatrix", xNode.Value);
               }

               // From the Equalizers element, the navigator steps forward to each MemoryN in turn
               // and passes it to GetEQs, which keys the entries by that element's name.
               if (xNode.Name.Contains("Equalizers"))
               {
                  if (xNode.MoveToFollowing("Memory1", ""))
                  {
                     this.GetEQs(xNode, Instruments[(Int32)side]);
                  }
                  if (xNode.MoveToFollowing("Memory2", ""))
                  {
                     this.GetEQs(xNode, Instruments[(Int32)side]);
                  }
                  if (xNode.MoveToFollowing("Memory3", ""))
                  {
                     this.GetEQs(xNode, Instruments[(Int32)side]);
                  }
                  if (xNode.MoveToFollowing("Memory4", ""))
                  {
                     this.GetEQs(xNode, Instruments[(Int32)side]);
                  }
               }

               // Uses the same forward stepping as Equalizers, handing each memory to
               // GetCompression.
               if (xNode.Name.Contains("Compression"))
               {
                  if (xNode.MoveToFollowing("Memory1", ""))
                  {
                     this.GetCompression(xNode, Instruments[(Int32)side]);
                  }
                  if (xNode.MoveToFollowing("Memory2", ""))
                  {
                     this.GetCompression(xNode, Instruments[(Int32)side]);
                  }
                  if (xNode.MoveToFollowing("Memory3", ""))
                  {
                     this.GetCompression(xNode, Instruments[(Int32)side]);
                  }
                  if (xNode.MoveToFollowing("Memory4", ""))
                  {
                     this.GetCompression(xNode, Instruments[(Int32)side]);
                  }
               }

               // GetInputs reads every MemoryN child below this element.
               if (xNode.Name.Contains("Input"))
               {
                  this.GetInputs(xNode, Instruments[(Int32)side]);
               }
               // Exact match, so the AdaptiveDir elements inside each memory are not treated as
               // another Adaptive section.
               if (xNode.Name == "Adaptive")
               {
                  if (xNode.MoveToFollowing("Memory1", ""))
                  {
                     this.GetAdaptive(xNode, Instruments[(Int32)side]);
                  }
                  if (xNode.MoveToFollowing("Memory2", ""))
                  {
                     this.GetAdaptive(xNode, Instruments[(Int32)side]);
                  }
                  if (xNode.MoveToFollowing("Memory3", ""))
                  {
                     this.GetAdaptive(xNode, Instruments[(Int32)side]);
                  }
                  if (xNode.MoveToFollowing("Memory4", ""))
                  {
                     this.GetAdaptive(xNode, Instruments[(Int32)side]);
                  }
                  // AD_Sens is searched after Memory4, matching its place at the end of Adaptive
                  // in the writer.
                  if (xNode.MoveToFollowing("AD_Sens", ""))
                  {
                     Instruments[(Int32)side].Add("AD_Sens", xNode.Value);
                  }
               }

               // The Startup, Coupling, Indicators and ManualControls helpers move the navigator
               // they are given forward to fixed child names and prefix each key with the section
               // element's name.
               if (xNode.Name.Contains("Startup"))
               {
                  this.GetStartup(xNode, Instruments[(Int32)side]);
               }
               if (xNode.Name.Contains("Coupling"))
               {
                  this.GetCoupling(xNode, Instruments[(Int32)side]);
               }
               if (xNode.Name.Contains("Indicators"))
               {
                  this.GetIndicators(xNode, Instruments[(Int32)side]);
               }
               if (xNode.Name.Contains("ManualControls"))
               {
                  this.GetManualControls(xNode, Instruments[(Int32)side]);
               }
            }
         }
      }

      /// <summary>
      /// SecurityElement.Escape turns &lt;, &gt;, &amp;, quote and apostrophe into entities; null
      /// input returns null.
      /// </summary>
      private static String EscapeText(String aValue)
      {
         return SecurityElement.Escape(aValue);
      }
      /// <summary>
      /// Keys are built from the memory element's name. For example, Memory2 with Band 3 gives
      /// Memory2_EQ03 and Memory2_EQ03_Freq, matching the writer's two-digit band format.
      /// </summary>
      private void GetEQs(XPathNavigator aMemory, Dictionary<String, String> aDict)
      {
         String prefix = aMemory.Name;
         XPathNodeIterator xNodes = aMemory.Select("descendant::*");
         foreach (XPathNavigator xNode in xNodes)
         {
            if (xNode.Name.Contains("EQ"))
            {
               String eq = xNode.GetAttribute("Band", "").PadLeft(2, '0');
               String freq = xNode.GetAttribute("Freq", "");
               aDict.Add(String.Format("{0}_EQ{1}", prefix, eq), xNode.Value);
               aDict.Add(String.Format("{0}_EQ{1}_Freq", prefix, eq), freq);
            }
            // Gain is stored once per memory, so a second Gain element under the same memory would
            // hit a duplicate key.
            if (xNode.Name.Contains("Gain"))
            {
               aDict.Add(String.Format("{0}_Gain", prefix), xNode.Value);
            }
         }
      }
      /// <summary>
      /// Channel attributes are used as written, without padding. A CR element with Channel 2 under
      /// Memory1 becomes Memory1_CR2, as the writer expects.
      /// </summary>
      private void GetCompression(XPathNavigator aMemory, Dictionary<String, String> aDict)
      {
         String prefix = aMemory.Name;
         XPathNodeIterator xNodes = aMemory.Select("descendant::*");
         foreach (XPathNavigator xNode in xNodes)
         {
            if (xNode.Name.Contains("CR"))
            {
               aDict.Add(String.Format("{0}_CR{1}", prefix, xNode.GetAttribute("Channel", "")), xNode.Value);
            }
            if (xNode.Name.Contains("TK"))
            {
               aDict.Add(String.Format("{0}_TK{1}", prefix, xNode.GetAttribute("Channel", "")), xNode.Value);
            }
            if (xNode.Name.Contains("MPO"))
            {
               aDict.Add(String.Format("{0}_MPO{1}", prefix, xNode.GetAttribute("Channel", "")), xNode.Value);
            }

         }
      }
      /// <summary>
      /// Takes the memory from each element's own name under Input, so memories without a value
      /// may be absent. The key puts the memory first, "Memory1_Input", matching the writer.
      /// </summary>
      private void GetInputs(XPathNavigator aRootNode, Dictionary<String, String> aDict)
      {
         String prefix = aRootNode.Name;
         XPathNodeIterator xNodes = aRootNode.Select("descendant::*");
         Int32 memory = 1;
         foreach (XPathNavigator xNode in xNodes)
         {
            if (xNode.Name.StartsWith("Memory"))
            {
               aDict.Add(String.Format("{0}_{1}", xNode.Name, prefix), xNode.Value);
            }
            memory++;
         }
      }
      /// <summary>
      /// The prefix is the memory element's name, giving keys such as Memory1_NoiseReduction; each
      /// feature is optional.
      /// </summary>
      private void GetAdaptive(XPathNavigator aMemory, Dictionary<String, String> aDict)
      {
         String prefix = aMemory.Name;
         XPathNodeIterator xNodes = aMemory.Select("descendant::*");
         foreach (XPathNavigator xNode in xNodes)
         {
            if (xNode.Name.Contains("FeedbackCancellation"))
            {
               aDict.Add(String.Format("{0}_FeedbackCancellation", prefix), xNode.Value);
            }
            if (xNode.Name.Contains("NoiseReduction"))
            {
               aDict.Add(String.Format("{0}_NoiseReduction", prefix), xNode.Value);
            }
            if (xNode.Name.Contains("AdaptiveDir"))
            {
               aDict.Add(String.Format("{0}_AdaptiveDir", prefix), xNode.Value);
            }
         }
      }
      /// <summary>
      /// The prefix is the section element's name, so Delay becomes Startup_Delay. Each search
      /// moves the navigator passed in forward, so the child names must appear in this order.
      /// </summary>
      private void GetStartup(XPathNavigator aRootNode, Dictionary<String, String> aDict)
      {
         String prefix = aRootNode.Name;
         if (aRootNode.MoveToFollowing("Delay", ""))
         {
            aDict.Add(String.Format("{0}_Delay", prefix), aRootNode.Value);
         }
         if (aRootNode.MoveToFollowing("Level", ""))
         {
            aDict.Add(String.Format("{0}_Level", prefix), aRootNode.Value);
         }
         if (aRootNode.MoveToFollowing("VCPosition", ""))
         {
            aDict.Add(String.Format("{0}_VCPosition", prefix), aRootNode.Value);
         }
      }
      /// <summary>
      /// Builds Coupling_TubingType, Coupling_TubingSize and Coupling_DomeSize from forward
      /// searches in that order.
      /// </summary>
      private void GetCoupling(XPathNavigator aRootNode, Dictionary<String, String> aDict)
      {
         String prefix = aRootNode.Name;
         if (aRootNode.MoveToFollowing("TubingType", ""))
         {
            aDict.Add(String.Format("{0}_TubingType", prefix), aRootNode.Value);
         }
         if (aRootNode.MoveToFollowing("TubingSize", ""))
         {
            aDict.Add(String.Format("{0}_TubingSize", prefix), aRootNode.Value);
         }
         if (aRootNode.MoveToFollowing("DomeSize", ""))
         {
            aDict.Add(String.Format("{0}_DomeSize", prefix), aRootNode.Value);
         }
      }
      /// <summary>
      /// The Frequency element is stored as Indicators_Freq, the key the writer reads, rather than
      /// under its element name.
      /// </summary>
      private void GetIndicators(XPathNavigator aRootNode, Dictionary<String, String> aDict)
      {
         String prefix = aRootNode.Name;
         if (aRootNode.MoveToFollowing("Frequency", ""))
         {
            aDict.Add(String.Format("{0}_Freq", prefix), aRootNode.Value);
         }
         if (aRootNode.MoveToFollowing("Level", ""))
         {
            aDict.Add(String.Format("{0}_Level", prefix), aRootNode.Value);
         }
         if (aRootNode.MoveToFollowing("MemoryButton", ""))
         {
            aDict.Add(String.Format("{0}_MemoryButton", prefix), aRootNode.Value);
         }
         if (aRootNode.MoveToFollowing("LowBatteryWarning", ""))
         {
            aDict.Add(String.Format("{0}_LowBatteryWarning", prefix), aRootNode.Value);
         }
      }
      /// <summary>
      /// Reads the two manual-control settings in the writer's order and stores them with
      /// ManualControls_ prefixes.
      /// </summary>
      private void GetManualControls(XPathNavigator aRootNode, Dictionary<String, String> aDict)
      {
         String prefix = aRootNode.Name;
         if (aRootNode.MoveToFollowing("ExternalVC", ""))
         {
            aDict.Add(String.Format("{0}_ExternalVC", prefix), aRootNode.Value);
         }
         if (aRootNode.MoveToFollowing("MemoryAccessType", ""))
         {
            aDict.Add(String.Format("{0}_MemoryAccessType", prefix), aRootNode.Value);
         }
      }
   }
}
