using System.Collections;
using System.Collections.Generic;

namespace Lorbetia.Util.Script.Draft2
{
    /// <summary>
    /// A stack kept in a list, the top at the end.
    /// </summary>
    public class ListStack<T> : IEnumerable<T>
    {
        List<T> list = new List<T>();

        public void Push(T v)
        {
            list.Add(v);
        }

        public T Pop()
        {
            var v = Top;
            list.RemoveAt(list.Count - 1);
            return v;
        }

        public T Top { get { return list[list.Count - 1]; } }

        /// <summary>
        /// Moves the top count values onto dest, keeping their order.
        /// </summary>
        public void XCopy(ListStack<T> dest, int count)
        {
            int from = list.Count - count;
            dest.list.AddRange(list.GetRange(from, count));
            list.RemoveRange(from, count);
        }

        public void Clear()
        {
            list.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A script value that holds a value type.
    /// </summary>
    public class Boxing<T> : Value<T> where T : struct
    {
    }
}
