using System;

namespace Lorbetia.Util
{
	#region EventHandlerEx<T>
	/// <summary>型付きのイベントハンドラ</summary>
	/// <typeparam name="T">付帯する型</typeparam>
	/// <param name="sender">発火に関連したオブジェクト</param>
	/// <param name="e">ハンドラを呼び出すために必要な情報</param>
	public delegate void EventHandlerEx<T>(Object sender, EventArgsEx<T> e);
	#endregion
}
