using System;

namespace Lorbetia.Util
{
	#region IDisposableEx
	/// <summary>拡張IDisposable</summary>
	public interface IDisposableEx : IDisposable
	{
		#region Disposed
		/// <summary>状態取得</summary>
		/// <returns>既に破棄されたらTrue</returns>
		bool Disposed{get;}
		#endregion
		#region Disposing
		/// <summary>Disposeされた時に発火するイベント</summary>
		event EventHandler Disposing;
		#endregion
	}
	#endregion
}
