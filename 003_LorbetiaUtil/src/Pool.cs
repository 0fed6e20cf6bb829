/*
 * Recycles objects between an idle queue and a list of handed-out ones: Get dequeues an object
 * into the active list, and Repository moves actives that match a predicate back to the queue for
 * reuse.
 */
using System;
using System.Collections.Generic;

namespace Lorbetia.Util {
	public class Pool<T> where T:class,new() {
		Queue<T> pool;
		List<T> active;
		public Pool(){
			pool = new Queue<T>();
			active = new List<T>();
		}

		public Pool(int initialObjectNum)
		{
			pool = new Queue<T>();
			active = new List<T>(initialObjectNum);
			for (int i = 0; i < initialObjectNum; i++)
			{
				pool.Enqueue(new T());
			}
		}

		public Pool(ICollection<T> initialList)
		{
			pool = new Queue<T>(initialList);
			active = new List<T>();
		}

		/// <summary>
		/// Returns null when the queue is empty; Get(true) creates a new object instead.
		/// </summary>
		public T Get(){
			T retObj = null;
			if (pool.Count > 0)
			{
				retObj = pool.Dequeue();
				active.Add(retObj);
			}
			return retObj;
		}

		public T Get(bool createFlag)
		{
			T retObj = null;
			if (pool.Count > 0)
			{
				active.Add(retObj = pool.Dequeue());
			}
			else if (createFlag)
			{
				active.Add(retObj=new T());
			}
			return retObj;
		}

		/// <summary>
		/// The predicate runs twice for each matching object, once to enqueue it and once to remove
		/// it, so it must give the same answer both times.
		/// </summary>
		public void Repository(Predicate<T> pred)
		{
			foreach (var o in active.FindAll(pred))
			{
				pool.Enqueue(o);
			}
			active.RemoveAll(pred);
		}

		public void ForEachActives(Action<T> e)
		{
			active.ForEach(e);
		}

		public IList<T> Actives {
			get {
				return active.AsReadOnly();
			}
		}
	}
}
