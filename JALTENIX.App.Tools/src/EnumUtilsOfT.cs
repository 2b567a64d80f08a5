using System;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Finds enum members of T by their description.
    /// </summary>
    public static class EnumUtils<T> where T : struct, Enum
    {
        /// <summary>
        /// Gets the member of T whose description (see EnumUtils.GetDescription) is the given
        /// text. Throws ArgumentException when there is none.
        /// </summary>
        public static T FromDescription(string aDescription)
        {
            foreach (T aValue in Enum.GetValues(typeof(T)))
                if (aValue.GetDescription() == aDescription)
                    return aValue;
            throw new ArgumentException(string.Format("No {0} member has the description '{1}'.", typeof(T).Name, aDescription));
        }
    }
}
