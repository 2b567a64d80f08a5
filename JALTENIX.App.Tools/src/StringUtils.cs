using System;
using System.Linq;
using System.Threading;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Utility class - a library of operations on the String object.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Return a substring of the first
        /// n charachers starting from the left.
        /// </summary>
        public static string LeftString(this string aOriginal, int aNumberOfCharacters)
        {
            // A null string comes back null rather than throwing.
            if (aOriginal == null)
                return aOriginal;
            else if (aOriginal.Length < aNumberOfCharacters)
                return aOriginal;
            else return aOriginal.Substring(0, aNumberOfCharacters);
        }

        /// <summary>
        /// Return a substring of the last
        /// n charachers starting from the right.
        /// </summary>
        /// <returns>
        /// a substring
        /// </returns>
        public static string RightString(this string aOriginal, int aNumberOfCharacters)
        {
            if (aOriginal == null)
                return aOriginal;
            else if (aOriginal.Length < aNumberOfCharacters)
                return aOriginal;
            else return aOriginal.Substring(aOriginal.Length - aNumberOfCharacters);
        }

        /// <summary>
        /// Get a number of characters from a string and convert it to Int32.
        /// It will parse numbers out of the string and exclude any non-number characters.
        /// </summary>
        public static int ToInt32Safe(this string aOriginal)
        {
            int retVal = 0;

            // Keeps every digit wherever it is, so "a1-b2" gives 12 and the minus sign is dropped;
            // a null string throws.
            string ttJustNumbers = new string(aOriginal.Where(char.IsDigit).ToArray());
            // No digits, or a value above Int32.MaxValue, makes TryParse fail, so the result is 0.
            if (!Int32.TryParse(ttJustNumbers, out retVal))
                retVal = 0;

            return retVal;
        }

        /// <summary>
        /// Get a number of characters from a string and convert it to UInt16.
        /// It will parse numbers out of the string and exclude any non-number characters.
        /// </summary>
        public static UInt16 ToUInt16Safe(this string aOriginal)
        {
            UInt16 retVal = 0;

            string ttJustNumbers = new string(aOriginal.Where(char.IsDigit).ToArray());
            // Values above 65535 fail to parse and give 0, e.g. "70000" becomes 0.
            if (!UInt16.TryParse(ttJustNumbers, out retVal))
                retVal = 0;

            return retVal;
        }

        /// <summary>
        /// Returns a copy of the string that begins every word in the string with an uppercase letter.
        /// All other letter found in the string are made lowercase.
        /// </summary>
        /// <param name="str">input string</param>
        /// <returns>input string formatted with capitalized words</returns>
        public static string CapWords(this string str)
        {
            // Lowering everything first matters because ToTitleCase leaves all-caps words as they
            // are; the result depends on the current thread's culture.
            return Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(str.ToLower());
        }

        public static string EscapeStringForXml(this string str)
        {
            // The ampersand must be replaced first, or the ampersands in the entities added
            // afterwards would be escaped a second time.
            string safeXmlString = str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
            return safeXmlString;
        }
    }
}
