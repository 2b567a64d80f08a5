/*
 * Adds two operations to the product specification list: resolving a product name to its ID and
 * writing every entry to a delimited text file. Both walk the list as it stands, in insertion
 * order, and neither changes it. The export writes one header row and then one row per
 * specification, and the header and row builders must list the columns in the same fixed order.
 */
using System.Collections.Generic;
using System.IO;

using JALTENIX.App.Types;

namespace JALTENIX.Products.Specifications
{
    public partial class TProductSpecificationList : List<TProductSpecification>
    {   
        /// <summary>
        /// Looks up a product by exact, case-sensitive name and returns its ID, or
        /// TProductID.prod_Unknown when no entry matches, so callers must check for Unknown rather than
        /// expect an exception.
        /// </summary>
        public TProductID GetProductID(string aProductName)
        {
            // FindIndex stops at the first match and returns -1 when none is found, so with
            // duplicate names the earliest entry wins; a null aProductName matches only an entry
            // whose Name is also null.
            int foundIndex = this.FindIndex(
                prodspec => prodspec.Name == aProductName);

            if (foundIndex > -1)
            {
                return this[foundIndex].ProductID;
            }
            else
            {
                return TProductID.prod_Unknown;
            }
        }

        /// <summary>
        /// Writes a header row and one row per entry to aCsvFilename. The default delimiter is a
        /// tab even though the method name says CSV, so pass "," for comma-separated output.
        /// </summary>
        public void ExportToCsvFile(string aCsvFilename, string aDelimiter = "\t")
        {
            List<string> fileLinesList = new List<string>();

            // Every column name, the last one included, is followed by the delimiter, so each line
            // ends with a trailing delimiter; with "," the header starts "Name,ProductID," and
            // ends "Options,".
            string fileHeaderLine = "";
            fileHeaderLine += "Name" + aDelimiter;
            fileHeaderLine += "ProductID" + aDelimiter;
            fileHeaderLine += "ProductFamily" + aDelimiter;
            fileHeaderLine += "CircuitFamily" + aDelimiter;
            fileHeaderLine += "CircuitID" + aDelimiter;
            fileHeaderLine += "Generation" + aDelimiter;
            fileHeaderLine += "TechnologyLevel" + aDelimiter;
            fileHeaderLine += "BatterySize" + aDelimiter;
            fileHeaderLine += "Channels" + aDelimiter;
            fileHeaderLine += "AutoEnvironmentSwitching" + aDelimiter;
            fileHeaderLine += "AdaptiveDirectionalChannels" + aDelimiter;
            fileHeaderLine += "NumberOfMicrophones" + aDelimiter;
            fileHeaderLine += "GainBands" + aDelimiter;
            fileHeaderLine += "NoiseReduction" + aDelimiter;
            fileHeaderLine += "BluetoothCompatible" + aDelimiter;
            fileHeaderLine += "AudioLoopSystemCompatible" + aDelimiter;
            fileHeaderLine += "FMLoopSystemCompatible" + aDelimiter;
            fileHeaderLine += "PhoneLoopSystemCompatible" + aDelimiter;
            fileHeaderLine += "Telecoil" + aDelimiter;
            fileHeaderLine += "AutoTelecoil" + aDelimiter;
            fileHeaderLine += "AdaptiveFeedbackCanceller" + aDelimiter;
            fileHeaderLine += "DataloggerType" + aDelimiter;
            fileHeaderLine += "WindManager" + aDelimiter;
            fileHeaderLine += "TinnitusNoiseGenerator" + aDelimiter;
            fileHeaderLine += "ManualPrograms" + aDelimiter;
            fileHeaderLine += "Housing" + aDelimiter;
            fileHeaderLine += "Housings" + aDelimiter;
            fileHeaderLine += "HousingIDs" + aDelimiter;
            fileHeaderLine += "HousingFilename" + aDelimiter;
            fileHeaderLine += "HousingColor" + aDelimiter;
            fileHeaderLine += "ProgrammerCable" + aDelimiter;
            fileHeaderLine += "ConnectivityFilename" + aDelimiter;
            fileHeaderLine += "IsLegacy" + aDelimiter;
            fileHeaderLine += "IsStockProduct" + aDelimiter;
            fileHeaderLine += "SupportedVCTypes" + aDelimiter;
            fileHeaderLine += "Styles" + aDelimiter;
            fileHeaderLine += "FittingRangeMin" + aDelimiter;
            fileHeaderLine += "FittingRangeMax" + aDelimiter;
            fileHeaderLine += "Options" + aDelimiter;
            // The header has 39 columns. A new property needs its name here and its value at the
            // same position in the row loop, or every later column will be misaligned.
            fileLinesList.Add(fileHeaderLine);

            // An empty list still produces a file that holds only the header row.
            foreach (TProductSpecification ps in this)
            {
                string fileContentLine = "";
                // String concatenation and interpolation both render null as empty, so a missing
                // Name or filename leaves an empty cell rather than throwing.
                fileContentLine += ps.Name + aDelimiter;
                fileContentLine += $"{ps.ProductID}{aDelimiter}";
                fileContentLine += ps.ProductFamily + aDelimiter;
                fileContentLine += ps.CircuitFamily + aDelimiter;
                fileContentLine += $"{ps.CircuitID}{aDelimiter}";
                fileContentLine += $"{ps.Generation}{aDelimiter}";
                // Enum-typed properties interpolate through ToString, so the file holds member
                // names such as Undefined rather than their integers; a value outside the declared
                // members appears as its number.
                fileContentLine += $"{ps.TechnologyLevel}{aDelimiter}";
                fileContentLine += $"{ps.BatterySize}{aDelimiter}";
                fileContentLine += $"{ps.Channels}{aDelimiter}";
                fileContentLine += $"{ps.AutoEnvironmentSwitching}{aDelimiter}";
                fileContentLine += $"{ps.AdaptiveDirectionalChannels}{aDelimiter}";
                fileContentLine += $"{ps.NumberOfMicrophones}{aDelimiter}";
                fileContentLine += $"{ps.GainBands}{aDelimiter}";
                fileContentLine += $"{ps.NoiseReduction}{aDelimiter}";
                fileContentLine += $"{ps.BluetoothCompatible}{aDelimiter}";
                fileContentLine += $"{ps.AudioLoopSystemCompatible}{aDelimiter}";
                fileContentLine += $"{ps.FMLoopSystemCompatible}{aDelimiter}";
                fileContentLine += $"{ps.PhoneLoopSystemCompatible}{aDelimiter}";
                fileContentLine += $"{ps.Telecoil}{aDelimiter}";
                fileContentLine += $"{ps.AutoTelecoil}{aDelimiter}";
                fileContentLine += $"{ps.AdaptiveFeedbackCanceller}{aDelimiter}";
                fileContentLine += $"{ps.DataloggerType}{aDelimiter}";
                fileContentLine += $"{ps.WindManager}{aDelimiter}";
                fileContentLine += $"{ps.TinnitusNoiseGenerator}{aDelimiter}";
                fileContentLine += $"{ps.ManualPrograms}{aDelimiter}";
                fileContentLine += $"{ps.Housing}{aDelimiter}";
                fileContentLine += $"{ps.Housings}{aDelimiter}";
                fileContentLine += $"{ps.HousingIDs}{aDelimiter}";
                fileContentLine += ps.HousingFilename + aDelimiter;
                fileContentLine += $"{ps.HousingColor}{aDelimiter}";
                fileContentLine += $"{ps.ProgrammerCable}{aDelimiter}";
                fileContentLine += ps.ConnectivityFilename + aDelimiter;
                fileContentLine += $"{ps.IsLegacy}{aDelimiter}";
                fileContentLine += $"{ps.IsStockProduct}{aDelimiter}";
                fileContentLine += $"{ps.SupportedVCTypes}{aDelimiter}";
                fileContentLine += $"{ps.Styles}{aDelimiter}";
                fileContentLine += $"{ps.FittingRangeMin}{aDelimiter}";
                fileContentLine += $"{ps.FittingRangeMax}{aDelimiter}";
                fileContentLine += $"{ps.Options}{aDelimiter}";
                fileLinesList.Add(fileContentLine);
            }

            // File.WriteAllLines creates or overwrites the file, writes UTF-8 and ends every line,
            // the last one included, with a newline. An invalid path or a locked file throws here,
            // after all rows have been built in memory.
            File.WriteAllLines(aCsvFilename, fileLinesList);
        }
    }
}
