/*
 * Keeps string key/value pairs in the order they were added: a list holds the keys in order and a
 * hash table maps each key to its value. The collection is also its own enumerator and yields
 * keys. GetEnumerator resets the shared index, so only one walk can be in progress at a time.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
    using System;
    using System.Collections;

    public class StyleAttributeCollection: IEnumerable, IEnumerator {
        private int enumeratorIndex = -1;

        private ArrayList keys = new ArrayList();
        private Hashtable values = new Hashtable();

        public string this[string key] {
            get { return (string)values[key]; }
        }

        public string this[int index] {
            get { return (string)keys[index]; }
        }

        public int Count {
            get { return keys.Count; }
        }

        public void Add(string key, string value) {
            // The hash table is filled first, so a duplicate or null key throws before the key
            // list changes, and both stores keep the same length.
            values.Add(key, value);
            keys.Add(key);
        }

        #region IEnumerator Members

        IEnumerator IEnumerable.GetEnumerator() {
            enumeratorIndex = -1;
            return (IEnumerator)this;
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

        bool IEnumerator.MoveNext() {
            if(enumeratorIndex < Count)
                enumeratorIndex ++;

            return enumeratorIndex < Count;
        }

        void IEnumerator.Reset() {
            enumeratorIndex = -1;
        }

        #endregion
    }
}
