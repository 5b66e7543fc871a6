/*
 * A string map that remembers insertion order. keys lists the keys in the order they were added
 * and values maps each key to its value. this[string] looks a value up by key, while this[int]
 * returns the key at a position, and enumeration yields keys in insertion order.
 */
using System;

namespace DevExpress.Web.ASPxDataControls {
    using System.Collections;

    public class HashAttributeCollection : IEnumerable, IEnumerator {
        ArrayList keys = new ArrayList();
        Hashtable values = new Hashtable();
        int enumeratorIndex = (-1);

        public string this[string key] { get { return (string)values[key]; } }
        public string this[int index] { get { return (string)keys[index]; } }
        public int Count { get { return keys.Count; } }

        /// <summary>
        /// Hashtable.Add throws on a duplicate key before the key is appended, so keys and values
        /// stay in step.
        /// </summary>
        public void Add(string key, string value) {
            values.Add(key, value);
            keys.Add(key);
        }

        public int IndexOf(string key) {
            return keys.IndexOf(key);
        }
        public void Remove(string key) {
            keys.Remove(key);
            values.Remove(key);
        }

        /// <summary>
        /// The collection serves as its own enumerator. Each GetEnumerator call resets the one
        /// shared position, so two enumerations running at the same time move the same index.
        /// </summary>
        System.Collections.IEnumerator IEnumerable.GetEnumerator() {
            enumeratorIndex = (-1);
            return this;
        }

        object IEnumerator.Current {
            get {
                if(enumeratorIndex < 0)
                    throw new InvalidOperationException("Enumeration has not started. Call MoveNext.");
                if(enumeratorIndex >= Count)
                    throw new InvalidOperationException("Enumeration already finished.");

                return this[enumeratorIndex];
            }
        }

        /// <summary>
        /// The index stops at Count. With Count 2, calls give 0 true, 1 true, 2 false, and later
        /// calls keep returning false.
        /// </summary>
        bool IEnumerator.MoveNext() {
            if(enumeratorIndex < Count)
                enumeratorIndex++;
            return (enumeratorIndex < Count);
        }

        void IEnumerator.Reset() {
            enumeratorIndex = (-1);
        }
    }
}
