namespace JALTENIX.App.ViewModel
{
    /// <summary>
    /// The range and value a screen element showed, kept by its name so the element can be set
    /// back the same way when it is shown again. Null means nothing is kept, and the element then
    /// keeps its own setting.
    /// </summary>
    public class TUIElementState
    {
        public TUIElementState(string aName)
        {
            Name = aName;
        }

        /// <summary>
        /// The element's name, the key of the TUIElementStateList lookups.
        /// </summary>
        public string Name { get; private set; }

        public object Min { get; set; }

        public object Max { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Forgets the range and the value.
        /// </summary>
        public void Reset()
        {
            Min = null;
            Max = null;
            Value = null;
        }
    }
}
