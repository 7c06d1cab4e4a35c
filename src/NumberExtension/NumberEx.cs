using System;
using System.Globalization;
using LitJson;
using LitJsonExtension;

namespace NumberExtension
{
    /// <summary>
    /// Number conversions of config and server values (plain numbers, strings or JsonData), and
    /// the thousand-separated form shown to the player ("1,234,567").
    /// </summary>
    public static class NumberEx
    {
        public static int ToInt(this object o)
        {
            return Convert.ToInt32(Plain(o), CultureInfo.InvariantCulture);
        }

        public static int ToInt(this string s)
        {
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        public static float ToFloat(this object o)
        {
            return Convert.ToSingle(Plain(o), CultureInfo.InvariantCulture);
        }

        public static ulong ToUlong(this object o)
        {
            return Convert.ToUInt64(Plain(o), CultureInfo.InvariantCulture);
        }

        public static ulong ToUlong(this int i)
        {
            return (ulong)i;
        }

        public static string ToThousandFormatString(this int i)
        {
            return i.ToString("N0", CultureInfo.InvariantCulture);
        }

        public static string ToThousandFormatString(this ulong u)
        {
            return u.ToString("N0", CultureInfo.InvariantCulture);
        }

        public static ulong ParseThousandFormatToNumber(this string s)
        {
            return ulong.Parse(s.Replace(",", string.Empty), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A JsonData value gives its plain value; anything else is returned as it is.
        /// </summary>
        static object Plain(object o)
        {
            var data = o as JsonData;
            return data == null ? o : data.ToPlain();
        }
    }
}
