/*
 * Wraps a getter and an optional setter delegate as one Value; reading calls the getter, and
 * writing throws InvalidOperationException when no setter was given.
 */
using System;

namespace Lorbetia.Util{
	public class Property<T>{
		Func<T> getter;
		Action<T> setter;
		public Property(Func<T> _getter)
		{
			if (_getter == null)
				throw new ArgumentNullException("_getter にnullを指定することはできません。");
			getter = _getter;
			setter = null;
		}

		public Property(Func<T> _getter, Action<T> _setter)
		{
			if (_getter == null)
				throw new ArgumentNullException("_getter にnullを指定することはできません。");
			getter = _getter;
			setter = _setter;
		}

		public T Value {
			get { return getter(); }
			set {
				if (setter == null)
					throw new InvalidOperationException("setterが登録されていないため、setは不正な処理です。");
				setter(value);
			}
		}

		public static implicit operator T(Property<T> p) {
			return p.Value;
		}

		/// <summary>
		/// Both lambdas capture the same v, so a set changes what later gets return, and each cast
		/// gets its own storage: (Property&lt;int&gt;)3 followed by Value = 5 then reads 5.
		/// </summary>
		public static explicit operator Property<T>(T v){
			return new Property<T>(
				//getter
				()=>v,
				//setter
				(p)=>v=p
			);
		}
	}

}
