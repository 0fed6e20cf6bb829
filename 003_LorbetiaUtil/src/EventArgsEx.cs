/*
 * Carries one value of any type to event handlers as EventArgs, read back through Value.
 */
using System;

namespace Lorbetia.Util
{
	#region EventArgsEx<T>
	/// <summary>型付きのイベント情報</summary>
	/// <typeparam name="T">付帯する型</typeparam>
	public class EventArgsEx<T> : EventArgs
	{
		/// <summary>付帯する値</summary>
		public T Value { get; private set; }

		public EventArgsEx(T value)
		{
			Value = value;
		}
	}
	#endregion
}
