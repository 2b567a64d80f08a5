using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JALTENIX.App.Noah
{
    /// <summary>
    /// The byte layout of the Noah audiogram records, TAudioDataFmt100 (definition 1.00) and
    /// TAudioDataFmt200 (definition 2.00), as an audiogram action's public data holds them: the
    /// record's public fields in their declared order, little-endian and without padding. A 16-bit
    /// number or enum takes two bytes, a char buffer one byte per char, and a nested record or an
    /// array of records follows inline at its full length.
    /// </summary>
    public static class TAudioRecord
    {
        /// <summary>
        /// Reads a record; data shorter than the record leaves the fields after its end as a new
        /// record has them.
        /// </summary>
        public static T Read<T>(byte[] data) where T : new()
        {
            T record = new T();
            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                try
                {
                    ReadFields(reader, record);
                }
                catch (EndOfStreamException)
                {
                }
            }
            return record;
        }

        /// <summary>
        /// Writes a record; a record or array slot left null is written as a new one.
        /// </summary>
        public static byte[] Write(object record)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    WriteFields(writer, record);
                }
                return stream.ToArray();
            }
        }

        private static FieldInfo[] GetLayout(Type aType)
        {
            return aType.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray();
        }

        private static void ReadFields(BinaryReader reader, object record)
        {
            foreach (FieldInfo field in GetLayout(record.GetType()))
            {
                object value = field.GetValue(record);
                if (field.FieldType == typeof(char[]))
                {
                    char[] text = (char[])value;
                    for (int i = 0; i < text.Length; i++)
                        text[i] = (char)reader.ReadByte();
                }
                else if (field.FieldType.IsArray)
                {
                    Array items = (Array)value;
                    for (int i = 0; i < items.Length; i++)
                    {
                        object item = items.GetValue(i) ?? Activator.CreateInstance(field.FieldType.GetElementType());
                        items.SetValue(item, i);
                        ReadFields(reader, item);
                    }
                }
                else if (field.FieldType.IsClass)
                {
                    object item = value ?? Activator.CreateInstance(field.FieldType);
                    field.SetValue(record, item);
                    ReadFields(reader, item);
                }
                else
                {
                    Type number = field.FieldType.IsEnum ? Enum.GetUnderlyingType(field.FieldType) : field.FieldType;
                    object read = number == typeof(UInt16) ? (object)reader.ReadUInt16() : reader.ReadInt16();
                    field.SetValue(record, field.FieldType.IsEnum ? Enum.ToObject(field.FieldType, read) : read);
                }
            }
        }

        private static void WriteFields(BinaryWriter writer, object record)
        {
            foreach (FieldInfo field in GetLayout(record.GetType()))
            {
                object value = field.GetValue(record);
                if (field.FieldType == typeof(char[]))
                {
                    foreach (char c in (char[])value)
                        writer.Write((byte)c);
                }
                else if (field.FieldType.IsArray)
                {
                    foreach (object item in (Array)value)
                        WriteFields(writer, item ?? Activator.CreateInstance(field.FieldType.GetElementType()));
                }
                else if (field.FieldType.IsClass)
                {
                    WriteFields(writer, value ?? Activator.CreateInstance(field.FieldType));
                }
                else
                {
                    Type number = field.FieldType.IsEnum ? Enum.GetUnderlyingType(field.FieldType) : field.FieldType;
                    if (number == typeof(UInt16))
                        writer.Write(Convert.ToUInt16(value));
                    else
                        writer.Write(Convert.ToInt16(value));
                }
            }
        }
    }
}
