using System;
using System.ComponentModel;
using System.Globalization;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Remember to add your enumeration for reference.
    /// 
    /// Property of type EnumType of above example will be displayed in PropertyGrid with a dropdown box
    /// with elements' type defined in [TypeConverter(typeof(EnumDescriptionTypeConverter))] attribute.
    /// </summary>
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        
        public EnumDescriptionTypeConverter(Type type) : base(type)
        { 
        }

        public override object ConvertTo(ITypeDescriptorContext context, 
            CultureInfo culture, object value, Type destinationType)
        {
            // Only conversion to string is replaced; every other target type keeps the
            // EnumConverter behaviour.
            if (destinationType == typeof(string))
            {
                // A null value gives an empty string. A non-null value must be an Enum, or the
                // cast throws.
                return (value != null) ? EnumUtils.GetDescription((Enum)value) 
                                            : string.Empty;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

    }
    
}
