using System;
using System.ComponentModel;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Reads the [Description] attribute of enum members.
    /// </summary>
    public static class EnumUtils
    {
        /// <summary>
        /// Gets the [Description] of an enum value, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var aField = value.GetType().GetField(value.ToString());
            var anAttribute = (aField == null) ? null
                : (DescriptionAttribute)Attribute.GetCustomAttribute(aField, typeof(DescriptionAttribute));
            return (anAttribute == null) ? value.ToString() : anAttribute.Description;
        }
    }
}
