// Replacement for UnityScript's runtime library (UnityScript.Lang), which no package registry
// serves: the growable Array, the length helper, the enumerator services and parseFloat that the
// editor's converted scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    /// <summary>
    /// A growable list of any values, turned into a typed built-in array by ToBuiltin.
    /// </summary>
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length
        {
            get { return items.Count; }
        }

        public object this[int index]
        {
            get { return items[index]; }
        }

        public void Push(object value)
        {
            items.Add(value);
        }

        public System.Array ToBuiltin(Type type)
        {
            System.Array builtin = System.Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++)
                builtin.SetValue(items[i], i);
            return builtin;
        }
    }

    public static class Extensions
    {
        public static int get_length(System.Array array)
        {
            return array.Length;
        }
    }

    public static class UnityRuntimeServices
    {
        /// <summary>
        /// Walks a list by index, so that Update can write a changed value type back into it.
        /// </summary>
        class ListEnumerator : IEnumerator
        {
            public readonly IList list;
            public int index = -1;

            public ListEnumerator(IList list)
            {
                this.list = list;
            }

            public object Current
            {
                get { return list[index]; }
            }

            public bool MoveNext()
            {
                return ++index < list.Count;
            }

            public void Reset()
            {
                index = -1;
            }
        }

        public static IEnumerator GetEnumerator(object value)
        {
            IList list = value as IList;
            if (list != null)
                return new ListEnumerator(list);
            return ((IEnumerable)value).GetEnumerator();
        }

        /// <summary>
        /// A loop variable of a value type is a copy: a changed one is written back to its list.
        /// References need nothing.
        /// </summary>
        public static void Update(IEnumerator enumerator, object value)
        {
            ListEnumerator listEnumerator = enumerator as ListEnumerator;
            if (listEnumerator != null && value is ValueType && !listEnumerator.list.IsReadOnly)
                listEnumerator.list[listEnumerator.index] = value;
        }
    }

    public static class UnityBuiltins
    {
        /// <summary>
        /// Reads a number written with a dot, whatever the machine's culture; text that is no
        /// number gives NaN.
        /// </summary>
        public static float parseFloat(string value)
        {
            double number;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return (float)number;
            return float.NaN;
        }
    }
}
