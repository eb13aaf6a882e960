/*
 * Dictionary and SortedList subclasses that wrap the indexer, Add, Clear and ContainsKey, plus
 * index-based reads on the sorted list, in a lock on the collection instance. The members are
 * hidden with new rather than overridden, so the lock is taken only when calls go through the
 * derived type; other members and base-typed references do not take it.
 */
using System.Collections.Generic;
using System.Collections;

namespace Computers
{
    class ThreadSafeCollections
    {
    }

    public class TSafeDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public new TValue this[TKey key]
        {
            get
            {
                // The lock is the instance itself, so outside code that locks the same object is
                // serialized with these members.
                TValue value = default(TValue);
                lock (this)
                {
                    // A missing key throws KeyNotFoundException, and the lock statement still
                    // releases the lock.
                    value = base[key];
                }
                return value;
            }
            set
            {
                lock (this)
                {
                    base[key] = value;
                }
            }
        }

        public new void Clear()
        {
            lock (this)
            {
                base.Clear();
            }
        }

        public new void Add(TKey key, TValue value)
        {
            lock (this)
            {
                // A duplicate key throws ArgumentException, as it does in the base Add.
                base.Add(key,value);
            }
        }

        public new bool ContainsKey(TKey key)
        {
            bool containsKey = false;
            lock (this)
            {
                containsKey = base.ContainsKey(key);
            }
            return containsKey;
        }
    }

    public class TSafeSortedList<TKey, TValue> : SortedList<TKey, TValue>
    {
        public new TValue this[TKey key]
        {
            get
            {
                TValue value = default(TValue);
                lock (this)
                {
                    value = base[key];
                }
                return value;
            }
            set
            {
                lock (this)
                {
                    base[key] = value;
                }
            }
        }

        public new void Clear()
        {
            lock (this)
            {
                base.Clear();
            }
        }

        public new void Add(TKey key, TValue value)
        {
            lock (this)
            {
                base.Add(key, value);
            }
        }

        public new bool ContainsKey(TKey key)
        {
            bool containsKey = false;
            lock (this)
            {
                containsKey = base.ContainsKey(key);
            }
            return containsKey;
        }

        /// <summary>
        /// Reads by sort position. Ascending maps index straight to Keys, while descending uses
        /// Count-index-1: with keys {1,5,9}, index 0 returns the value for 9. An index outside
        /// 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public TValue GetAtIndex(int index, bool sortedAscending)
        {
            TValue value = default(TValue);
            lock (this)
            {
                if (sortedAscending)
                    value = base[Keys[index]];
                else
                    value = base[Keys[Keys.Count - index - 1]];
            }
            return value;
        }
    }
}
