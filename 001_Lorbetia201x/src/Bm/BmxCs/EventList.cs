using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lorbetia._201x.Bm.BmxCs
{
    /// <summary>
    /// 時間順に並べられるイベントのリスト
    /// </summary>
    public class EventList<T> : IEnumerable<T> where T : Event
    {
        private List<T> list = new List<T>();

        /// <summary>
        /// Adds the event and hands it back.
        /// </summary>
        public T Add(T item)
        {
            list.Add(item);
            return item;
        }

        /// <summary>
        /// Orders the events by time; events at the same time keep the order they were added in.
        /// </summary>
        public void Sort()
        {
            list = list.OrderBy(e => e.Time).ToList();
        }

        /// <summary>
        /// The events with from ≤ Time ≤ to, taken at the time of the call.
        /// </summary>
        public IEnumerable<T> GetRange(double from, double to)
        {
            return list.Where(e => from <= e.Time && e.Time <= to).ToArray();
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
}
