// Stand-in for UnityScript.Lang (the dynamic Array of UnityScript and its length extension).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array
    {
        private readonly List<object> items = new List<object>();

        public Array() { }

        public int push(object value) { items.Add(value); return items.Count; }
        public int Push(object value) => push(value);

        public object pop()
        {
            if (items.Count == 0) return null;
            object last = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return last;
        }

        public int length => items.Count;

        public object this[int index] => items[index];

        // A typed array with each element cast or converted to the element type.
        public System.Array ToBuiltin(Type type)
        {
            System.Array result = System.Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                object value = items[i];
                if (value == null) continue;
                if (!type.IsInstanceOfType(value)) value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                result.SetValue(value, i);
            }
            return result;
        }
    }

    public static class Extensions
    {
        public static int get_length(System.Array array) => array.Length;
    }
}
