using System;

namespace Lorbetia.Util {
	public struct Struct<T>{
		public T Value;

		public Struct(T value){
			Value = value;
		}

		public bool Initialized {
			// True when Value equals default(T), a null Value included.
			get { return Equals(Value, default(T)); }
		}

		public static implicit operator T(Struct<T> w) {
			return w.Value;
		}
	}
}
