/*
 * Keeps a list of text lines in m_Strings with two parallel arrays, m_Names and m_Values, that
 * hold each line split on NameValueSeparator. Add, Delete, LoadFromFile and Clear replace the line
 * array and reparse every line, while the indexer setter and Move reparse only the lines they
 * touch. The list is its own enumerator, so every foreach shares a single position field.
 * CommaText and Text are stored as given and no shown method reads or fills them.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace JALTENIX.App.Tools
{
    public class TStringList : IEnumerator, IEnumerable
    {
        // backing store for text lines and associated name and values
        private string[] m_Strings;
        private string[] m_Names;
        private string[] m_Values;
        private string m_CommaText;
        private string m_Text;

        private string m_NameValueSeparator = "=";

        // public indexer 
        public string this[int idx]
        {
            get { return m_Strings[idx]; }
            // The line is stored first and then split, so Names and Values at the same index
            // follow the new text.
            set
            {
                m_Strings[idx] = value;
                ParseLine(value, idx);
            } // end set
        }

        // public properties
        public string[] Strings
        {
            get { return m_Strings; }
            set { m_Strings = value; }
        }
        public string[] Names
        {
            get { return m_Names; }
            set { m_Names = value; }
        }
        public string[] Values
        {
            get { return m_Values; }
            set { m_Values = value; }
        }
        public int Count
        {
            // Count comes from the line array only, because Names and Values can be longer after a
            // Delete or Clear.
            get { return m_Strings.Length; }
        }
        public string NameValueSeparator
        {
            get { return m_NameValueSeparator; }
            set { this.m_NameValueSeparator = value; }
        }
        public string CommaText
        {
            get { return this.m_CommaText; }
            set { this.m_CommaText = value; }
        }
        public string Text
        {
            get { return this.m_Text; }
            set { this.m_Text = value; }
        }

        // constructor
        public TStringList()
        {
            // set up stringlist
            this.m_Strings = new string[] { string.Empty };
            this.m_Names = new string[] { string.Empty };
            this.m_Values = new string[] { string.Empty };
        }

        // public methods
        public string NameFromIndex(int idx)
        {
            return m_Names[idx];
        }
        public string ValueFromIndex(int idx)
        {
            return m_Values[idx];
        }
        public int IndexOf(string Name)
        {
            int result = -1;
            // The bound is the shorter array, which skips stale name entries left past the end of
            // the lines. There is no break, so the last match wins: for names [x, y, x] the result
            // is 2.
            for (int i = 0; i < Math.Min(m_Names.Length, m_Strings.Length); i++)
                if (m_Names[i] == Name) result = i;
            return result;
        }
        public void Add(string AString)
        {
            m_Strings = (string[])ResizeArray(m_Strings, m_Strings.Length + 1);
            m_Strings[m_Strings.Length - 1] = AString;
            this.ParseStrings();
        }
        public void Delete(int Idx)
        {
            // Later lines shift down one place before the array is cut short, so Delete(1) on [a,
            // b, c] gives [a, c].
            for (int i = Idx; i < m_Strings.Length - 1; i++)
                m_Strings[i] = m_Strings[i + 1];
            m_Strings = (string[])ResizeArray(m_Strings, m_Strings.Length - 1);
            this.ParseStrings();
        }
        public static Array ResizeArray(Array oldArray, int newSize)
        {
            // A new array of the same element type is filled with the first min(old, new) items.
            // Growing 2 to 3 adds a null slot, and shrinking 3 to 2 keeps the first two.
            int oldSize = oldArray.Length;
            Type elementType = oldArray.GetType().GetElementType();
            Array newArray = Array.CreateInstance(elementType, newSize);
            int preserveLength = Math.Min(oldSize, newSize);
            if (preserveLength > 0)
                Array.Copy(oldArray, newArray, preserveLength);
            return newArray;
        }
        public void LoadFromFile(string filename)
        {
            // A missing file shows a message box and leaves the current lines unchanged.
            if (File.Exists(filename))
            {
                this.m_Strings = File.ReadAllLines(filename);
                this.ParseStrings();
            }
            else
                MessageBox.Show(string.Format("File {0} was not loaded.  It does not exist.", filename));
        }
        public void SaveToFile(string filename)
        {
            File.WriteAllLines(filename, this.m_Strings);
        }
        private void ParseStrings()
        {
            int idx = 0;
            // adjust backing store if last string added to list
            if (this.m_Strings.Length > this.m_Names.Length)
            {
                this.m_Names = (string[])ResizeArray(this.m_Names, this.m_Strings.Length);
                this.m_Values = (string[])ResizeArray(this.m_Values, this.m_Strings.Length);
            }

            foreach (string s in this.m_Strings)
            {
                this.ParseLine(s, idx);
                idx++;
            }
        }
        private void ParseLine(string line, int idx)
        {
            string[] strArray;
            string[] delim = { this.m_NameValueSeparator };

            // Only an exact two-part split gives a name and a value, each trimmed. "k = v" gives k
            // and v, while "a=b=c" or a line without the separator stores the whole untrimmed line
            // as the name.
            if (line.Length > 0)    // blank lines should have no Name or Value
            {
                strArray = line.Split(delim, StringSplitOptions.None);
                for (int i = 0; i < strArray.Length; i++)
                    strArray[i] = strArray[i].Trim();

                switch (strArray.Length)
                {
                    case 2:
                        this.m_Names[idx] = strArray[0];
                        this.m_Values[idx] = strArray[1];
                        break;
                    default:
                        this.m_Names[idx] = line;
                        this.m_Values[idx] = string.Empty;
                        break;
                }
            }
            else
            {
                this.m_Names[idx] = string.Empty;
                this.m_Values[idx] = string.Empty;
            }
        }
        //This function Move strings from position curIndex to position newIndex
        public void Move(int CurIndex, int NewIndex)
        {
            // This swaps the two lines instead of shifting the ones between them, so Move(0, 2) on
            // [a, b, c] gives [c, b, a].
            if (CurIndex < this.m_Strings.Length &&
                NewIndex < this.m_Strings.Length)
            {
                this.SwapLines(ref this.m_Strings[CurIndex], ref this.m_Strings[NewIndex]);
                this.ParseLine(this.m_Strings[CurIndex], CurIndex);
                this.ParseLine(this.m_Strings[NewIndex], NewIndex);
            }
        }
        private void SwapLines(ref string Line1, ref string Line2)
        {
            string tmpStr = Line1;
            Line1 = Line2;
            Line2 = tmpStr;
        }

        // Implement IEnumerable
        public IEnumerator GetEnumerator()
        {
            // The list acts as its own enumerator and GetEnumerator resets the position,
            // so each foreach starts from the first line.
            this.Reset();
            return (IEnumerator)this;
        }

        /// <summary>
        /// A position of -1 means before the first line, because MoveNext increments it before
        /// checking it against the line count.
        /// </summary>
        int position = -1;
        //IEnumerator 
        public bool MoveNext()
        {
            position++;
            return (position < this.m_Strings.Length);
        }
        //IEnumerator
        public void Reset()
        { position = -1; }
        //IEnumerator
        public object Current
        {
            get { return this.m_Strings[position]; }
        }

        public void Clear()
        {
            // Once the line array is empty the parse loop does nothing, and the Names and Values
            // arrays keep their old contents.
            this.m_Strings = (string[])ResizeArray(this.m_Strings, 0);
            this.Reset();
            ParseStrings();
        }

        public string GetProductLibPath(string target)
        {
            // This returns the first line that contains target, using a case-sensitive substring
            // match, or null if no line contains it.
            string output = Array.Find(this.m_Strings, s => s.Contains(target));
            return output;
        }
    }
}
