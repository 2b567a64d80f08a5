namespace ezFIT.Fitting.Solutions
{


    /// <summary>
    /// Defines what animation techique a window can use.
    /// </summary>
    public enum TAnimationType
    {

        /// <summary>
        /// Storyboard is first and so zero, the value of any unset animation type.
        /// </summary>
        Storyboard,

        Local,

        Clock,

        PerFrame

    }

}
