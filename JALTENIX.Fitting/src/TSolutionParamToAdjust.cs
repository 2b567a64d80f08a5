using JALTENIX.App.Types;

namespace JALTENIX.Fitting
{
    /// <summary>
    /// Holds the solution parameter information to be adjusted.
    /// </summary>
    public class TSolutionParamToAdjust
    {
        /// <summary>
        /// Solution parameter name.
        /// </summary>
        public string ParamName { get { return _ParamName; } set { _ParamName = value; } }
        /// <summary>
        /// Solution parameter value.
        /// </summary>
        public ushort ParamValue { get { return _ParamValue; } set { _ParamValue = value; } }
        /// <summary>
        /// Solution parameter type.
        /// </summary>
        public TParamType ParamType { get { return _ParamType; } set { _ParamType = value; } }
        /// <summary>
        /// Solution parameter operation (set, increase, decrease...).
        /// </summary>
        public TSolutionParamOperation ParamOperation { get { return _ParamOperation; } set { _ParamOperation = value; } }

        /// <summary>
        /// Defaults to an empty name, so an unset instance names no parameter rather than holding
        /// null.
        /// </summary>
        private string _ParamName = "";
        private ushort _ParamValue = 0;
        private TParamType _ParamType = TParamType.Undefined;
        /// <summary>
        /// None is the default operation, so a parameter that is never assigned an operation asks
        /// for neither set, increase nor decrease.
        /// </summary>
        private TSolutionParamOperation _ParamOperation = TSolutionParamOperation.None;
    }
}
