namespace JALTENIX.App.ViewModel
{
    /// <summary>
    /// The state of an element that sets both ears together: one range and one value for the pair.
    /// </summary>
    public class TUIElementStateBinaural : TUIElementState
    {
        public TUIElementStateBinaural(string aName)
            : base(aName)
        {
        }
    }
}
