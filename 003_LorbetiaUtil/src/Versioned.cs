/*
 * Stores a value with a version stamp. The constructor and the Value setter set it from
 * DateTime.Now.Ticks, so comparing Version shows whether the value was assigned again.
 */
using System;

namespace Lorbetia.Util
{
	/// <summary>変更バージョンを持つデータストア</summary>
	/// <typeparam name="T">格納する型</typeparam>
	public struct Versioned<T>
	{
		#region Value
		/// <summary>格納値</summary>
		private T val;
		/// <summary>格納値</summary>
		public T Value
		{
			get { return val; }
			set
			{
				val = value;
				// Every assignment restamps, even one that stores an equal value.
				version = DateTime.Now.Ticks;
			}
		}
		#endregion
		#region Version
		/// <summary>変更バージョン</summary>
		private long version;
		/// <summary>変更バージョン</summary>
		public long Version
		{
			get { return version; }
		}
		#endregion

		#region San Shin

		#region implicit T
		/// <summary>
		/// Reading through this conversion leaves the version unchanged. A
		/// default(Versioned&lt;T&gt;) has Version 0.
		/// </summary>
		public static implicit operator T(Versioned<T> v)
		{
			return v.val;
		}
		#endregion

		#region explicit Versioned<T>
		public static explicit operator Versioned<T>(T v)
		{
			return new Versioned<T>(v);
		}
		#endregion

		#endregion

		/// <summary>型Versioned&lt;T&gt;の新しいインスタンスを生成する</summary>
		/// <param name="v">格納値</param>
		public Versioned(T v)
		{
			val = v;
			version = DateTime.Now.Ticks;
		}
	}

}
