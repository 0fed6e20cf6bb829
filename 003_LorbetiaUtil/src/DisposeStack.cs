/*
 * Collects disposables and disposes them in reverse order of adding: Add pushes at the front, and
 * Dispose raises Disposing first, then takes and disposes nodes from the front until the list is
 * empty.
 */
using System;
using System.Collections.Generic;

namespace Lorbetia.Util{
	public class DisposeStack : IDisposableEx{
		public event EventHandler Disposing;
		
		LinkedList<IDisposable> disposeStack = new LinkedList<IDisposable>();

		public void Add(IDisposable ev)
		{
			disposeStack.AddFirst(ev);
		}

		public void Remove(IDisposable ev)
		{
			disposeStack.Remove(ev);
		}

		public void Dispose()
		{
			if (Disposing != null)
				Disposing(this, System.EventArgs.Empty);
			while (disposeStack.Count > 0) {
				IDisposable node = disposeStack.First.Value;
				disposeStack.RemoveFirst();
				node.Dispose();
			}
		}

		/// <summary>
		/// Also true before anything has been added.
		/// </summary>
		public bool Disposed{get{return disposeStack.Count==0;} }
	}
}
