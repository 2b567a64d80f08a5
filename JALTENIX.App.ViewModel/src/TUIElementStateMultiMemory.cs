namespace JALTENIX.App.ViewModel
{
    /// <summary>
    /// The state of an element of one instrument that has a value per memory: one range, and in
    /// Values one boxed value for each memory, indexed by the memory number. Null means nothing is
    /// kept.
    /// </summary>
    public class TUIElementStateMultiMemory
    {
        public TUIElementStateMultiMemory(string aName, int aMemoryCount)
        {
            Name = aName;
            Values = new object[aMemoryCount];
        }

        /// <summary>
        /// The element's name, the key of the TUIElementStateMultiMemoryList lookups.
        /// </summary>
        public string Name { get; private set; }

        public object Min { get; set; }

        public object Max { get; set; }

        /// <summary>
        /// One slot per memory; the array itself stays, only its slots are reset.
        /// </summary>
        public object[] Values { get; private set; }

        /// <summary>
        /// Forgets the range and every memory's value.
        /// </summary>
        public void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// Forgets the range and gives every memory the value passed.
        /// </summary>
        public void Reset(object aValue)
        {
            Min = null;
            Max = null;
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = aValue;
            }
        }
    }
}
