using System;
using System.Reflection;

namespace Monster
{
    /// <summary>
    /// Marks an enum whose members share values under several names; the member marked EnumPref is
    /// the name to show.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public class EnumPrefEnableAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class EnumPrefAttribute : Attribute
    {
    }

    public static class EnumPref
    {
        /// <summary>
        /// The name of the EnumPref member with this value in an EnumPrefEnable enum, else the
        /// usual name.
        /// </summary>
        public static string ToPreferredString<T>(T value) where T : struct, Enum
        {
            if (typeof(T).IsDefined(typeof(EnumPrefEnableAttribute), false))
            {
                foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.IsDefined(typeof(EnumPrefAttribute), false) && value.Equals(field.GetValue(null)))
                        return field.Name;
                }
            }
            return value.ToString();
        }
    }
}
