/*
 * A lazy, cached list of index-plus-owner objects: every item shares one owner handle and differs
 * only by its index, and each item is created on first access.
 */
using System;
using System.Collections.Generic;

namespace Lorbetia.DxLib {
	/// <summary>
	/// ハンドル番号を保持するクラス。
	/// </summary>
	public class IndexedHandle<T> {
		public int Index { get; set; }
		public T Handle { get; set; }
	}
	public abstract class HandleList<T, U> : IEnumerable<T> where T : IndexedHandle<U>, new() {
		//毎回生成しなくてもいいように
		protected readonly U handle;
		public abstract int Count { get; }
		private List<T> cacheList;
		public HandleList( U h ) {
			this.handle = h;
			// Count is read here, so the handle must already be set, as it is on the line above,
			// for overrides such as Frames.Count that use it.
			this.cacheList = new List<T>( Count );
			for ( int i = 0; i < cacheList.Capacity; i++ ) {
				cacheList.Add( default( T ) );
			}
		}
		/// <summary>
		/// Rebuilds empty slots for the current Count; call it after the owner's item count
		/// changes, because the indexer only reaches the slots that exist.
		/// </summary>
		public void ClearCache() {
			cacheList.Clear();
			int count = Count;
			for ( int i = 0; i < count; i++ ) {
				cacheList.Add( default( T ) );
			}
		}
		public T this[int index] {
			get {
				//キャッシュがあるならそこから返す
				T h = cacheList[index];
				if ( h == null ) {
					cacheList[index] = h = new T() { Handle = handle, Index = index };
				}
				return h;
			}
		}
		public IEnumerator<T> GetEnumerator() {
			for ( int i = 0; i < Count; i++ ) {
				yield return this[i];
			}
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();
	}
}
