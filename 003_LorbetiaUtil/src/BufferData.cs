/*
 * Keeps an array in Data and, on Dispose, passes whatever Data then holds to the callback given at
 * construction; each Dispose call invokes the callback again.
 */
using System;

namespace Lorbetia.Util{
	public class BufferData<T> : IDisposable where T : struct{
		public delegate void UnlockCallback(T[] data);
		UnlockCallback callback;

		public T[] Data {
			get;
			set;
		}

		public BufferData(UnlockCallback callback, T[] data)
		{
			this.callback = callback;
			this.Data = data;
		}

		public void Dispose() {
			callback(Data);
		}
		public T[] MakeArray(int size) {
			return new T[size];
		}

	}
}
