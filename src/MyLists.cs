/*
 * Provides list types that pair comparable values with an int or Guid index. TSafeList wraps the
 * common List members in a lock on the list itself, and TSafeMySortedList builds on it for lookup
 * by value.
 */
using System;
using System.Collections.Generic;

namespace Computers
{
  public class TSafeList<T> : List<T>
  {
    /// <summary>
    /// Hidden with new rather than overridden, so locking applies only when the list is used
    /// through a TSafeList-typed reference.
    /// </summary>
    public new T this[int index]
    {
      set { lock (this) base[index] = value; }
      get { T item; lock (this) item = base[index]; return item; }
    }

    public new void Clear()
    {
      lock (this)
        base.Clear();
    }

    public new int Count
    {
      get { int i; lock (this) { i = base.Count; } return i; } 
    }

    public new void Add(T item)
    {
      lock (this)
        base.Add(item);
    }

    public new void Sort()
    {
      lock (this)
        base.Sort();
    }

    public new void Sort(Comparison<T> comparison)
    {
      lock (this)
        base.Sort(comparison);
    }




    public new void Sort(IComparer<T> comparer)
    {
      lock (this)
        base.Sort(comparer);
    }

    public new void Sort(int index, int count, IComparer<T> comparer)
    {
      lock (this)
        base.Sort(index, count, comparer);
    }
  }

  public class ObjectWithIndex
  {
    public IComparable value;
    public int index;
    public Guid guidIndex;

    public ObjectWithIndex()
    {
    }
    /// <summary>
    /// The int is boxed to serve as the IComparable value.
    /// </summary>
    public ObjectWithIndex(int val)
    {
      value = val;
    }
    public override string ToString()
    {
      return value.ToString();
    }
  }

  public class TSafeMySortedList : TSafeList<ObjectWithIndex>
  {
    /// <summary>
    /// this.Add resolves to the locked Add of TSafeList.
    /// </summary>
    public void Add(IComparable value, int index)
    {
      ObjectWithIndex objectWithIndex = new ObjectWithIndex();
      objectWithIndex.value = value;
      objectWithIndex.index = index;

      this.Add(objectWithIndex);
    }

    /// <summary>
    /// Linear scan returning the first entry whose value compares equal, or null; each Count and
    /// indexer read takes the lock separately.
    /// </summary>
    public ObjectWithIndex GetObjectForValue(IComparable value)
    {
      for (int i = 0; i < Count; ++i)
      {
        if (this[i].value.CompareTo(value) == 0)
        { return this[i]; }
      }
      return null;
    }

  }

  /// <summary>
  /// Same pairing without locking; entries stay in insertion order until the caller sorts them.
  /// </summary>
  public class MySortedList : List<ObjectWithIndex>
  {
    public void Add(IComparable value, int index)
    {
      ObjectWithIndex objectWithIndex = new ObjectWithIndex();
      objectWithIndex.value = value;
      objectWithIndex.index = index;

      this.Add(objectWithIndex);
    }

    public void Add(IComparable value, Guid guidIndex)
    {
      ObjectWithIndex objectWithIndex = new ObjectWithIndex();
      objectWithIndex.value = value;
      objectWithIndex.guidIndex = guidIndex;

      this.Add(objectWithIndex);
    }
  }
}
