using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Reads values in the deserialization constructors of persisted objects. A name that is not in
    /// the stream gives the default described on each method instead of throwing, so objects saved
    /// by an older version, before a field existed, still load.
    /// </summary>
    public static class PersistenceUtility
    {
        private static bool TryGetValue(SerializationInfo info, string name, out object value)
        {
            SerializationInfoEnumerator entries = info.GetEnumerator();
            while (entries.MoveNext())
            {
                if (entries.Name == name)
                {
                    value = entries.Value;
                    return true;
                }
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Null when missing.
        /// </summary>
        public static string GetStringPropertyValue(this SerializationInfo info, string name)
        {
            object value;
            return TryGetValue(info, name, out value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// The stored value as type; when missing, null, or the default value for a value type.
        /// </summary>
        public static object GetObjectPropertyValue(this SerializationInfo info, string name, Type type)
        {
            object value;
            if (TryGetValue(info, name, out value))
            {
                return info.GetValue(name, type);
            }
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// The stored enum value, written either as the enum or as its name; defaultValue when
        /// missing, null or not a member of enumType.
        /// </summary>
        public static object GetEnumPropertyValue(this SerializationInfo info, string name, Type enumType, object defaultValue)
        {
            object value;
            if (!TryGetValue(info, name, out value) || value == null)
            {
                return defaultValue;
            }
            string text = value as string;
            if (text != null)
            {
                return Enum.IsDefined(enumType, text) ? Enum.Parse(enumType, text) : defaultValue;
            }
            return Enum.ToObject(enumType, value);
        }

        /// <summary>
        /// Null when missing.
        /// </summary>
        public static bool? GetBoolPropertyValue(this SerializationInfo info, string name)
        {
            object value;
            return TryGetValue(info, name, out value) && value != null ? (bool?)Convert.ToBoolean(value, CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// The stored flag, or defaultValue when missing or null.
        /// </summary>
        public static bool SetSerializedBoolValue(this SerializationInfo info, string name, bool defaultValue)
        {
            bool? value = GetBoolPropertyValue(info, name);
            return value.HasValue ? value.Value : defaultValue;
        }

        /// <summary>
        /// Null when missing.
        /// </summary>
        public static DateTime? GetDatePropertyValue(this SerializationInfo info, string name)
        {
            object value;
            return TryGetValue(info, name, out value) && value != null ? (DateTime?)Convert.ToDateTime(value, CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// 0 when missing.
        /// </summary>
        public static int GetIntPropertyValue(this SerializationInfo info, string name)
        {
            object value;
            return TryGetValue(info, name, out value) && value != null ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// 0 when missing.
        /// </summary>
        public static long GetLongPropertyValue(this SerializationInfo info, string name)
        {
            object value;
            return TryGetValue(info, name, out value) && value != null ? Convert.ToInt64(value, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// Null when missing.
        /// </summary>
        public static double? GetDoublePropertyValue(this SerializationInfo info, string name)
        {
            object value;
            return TryGetValue(info, name, out value) && value != null ? (double?)Convert.ToDouble(value, CultureInfo.InvariantCulture) : null;
        }
    }
}
