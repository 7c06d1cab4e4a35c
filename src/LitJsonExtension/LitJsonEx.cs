/*
 * Extension methods that turn LitJson JsonData, or objects that may hold it, into Hashtables,
 * ArrayLists, string lists, bools and plain values. Each object overload tries JsonData first and
 * otherwise falls back to what the value already is. ToPlain recurses, so nested JSON becomes
 * nested Hashtables and ArrayLists, while ToHashtable and ToArrayList are shallow and keep
 * JsonData values inside.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace LitJsonExtension
{
    /// <summary>
    /// Conversions of JsonData (and of Hashtable values that hold JsonData) to plain collections.
    /// </summary>
    public static class LitJsonEx
    {
        /// <summary>
        /// Keys are the object's member names; the values stay JsonData.
        /// </summary>
        public static Hashtable ToHashtable(this JsonData data)
        {
            var table = new Hashtable();
            foreach (string key in data.Keys)
            {
                table[key] = data[key];
            }
            return table;
        }

        public static Hashtable ToHashtable(this object o)
        {
            var data = o as JsonData;
            if (data != null)
            {
                return data.ToHashtable();
            }
            // A value that is neither JsonData nor a Hashtable gives null.
            return o as Hashtable;
        }

        /// <summary>
        /// The elements stay JsonData.
        /// </summary>
        public static ArrayList ToArrayList(this JsonData data)
        {
            var list = new ArrayList();
            for (int i = 0; i < data.Count; i++)
            {
                list.Add(data[i]);
            }
            return list;
        }

        public static List<string> ToStringList(this JsonData data)
        {
            var list = new List<string>();
            for (int i = 0; i < data.Count; i++)
            {
                list.Add(data[i].ToString());
            }
            return list;
        }

        public static List<string> ToStringList(this object o)
        {
            var data = o as JsonData;
            if (data != null)
            {
                return data.ToStringList();
            }

            var list = new List<string>();
            // Input that is not JsonData must be enumerable; each item is turned into its text, so
            // an ArrayList of numbers gives their digits.
            foreach (object item in (IEnumerable)o)
            {
                list.Add(item.ToString());
            }
            return list;
        }

        public static bool ToBool(this object o)
        {
            var data = o as JsonData;
            if (data != null && data.IsBoolean)
            {
                return (bool)data;
            }
            if (o is bool)
            {
                return (bool)o;
            }
            // This is the last resort for JsonData strings and other values: text such as "true"
            // or "False" parses, and any other text throws.
            return bool.Parse(o.ToString());
        }

        /// <summary>
        /// JSON objects become Hashtables, arrays ArrayLists, the rest their plain values.
        /// </summary>
        public static object ToPlain(this JsonData data)
        {
            if (data == null)
            {
                return null;
            }
            if (data.IsObject)
            {
                var table = new Hashtable();
                foreach (string key in data.Keys)
                {
                    table[key] = data[key].ToPlain();
                }
                return table;
            }
            if (data.IsArray)
            {
                var list = new ArrayList();
                for (int i = 0; i < data.Count; i++)
                {
                    list.Add(data[i].ToPlain());
                }
                return list;
            }
            if (data.IsBoolean)
            {
                return (bool)data;
            }
            // A whole number comes back as int or long, depending on how LitJson typed it when
            // parsing.
            if (data.IsInt)
            {
                return (int)data;
            }
            if (data.IsLong)
            {
                return (long)data;
            }
            if (data.IsDouble)
            {
                return (double)data;
            }
            // Whatever is left is read as a string.
            return (string)data;
        }
    }
}
