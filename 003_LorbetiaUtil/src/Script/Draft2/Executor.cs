using System;

namespace Lorbetia.Util.Script.Draft2
{
	/// <summary>命令</summary>
	/// <returns>命令の実行結果</returns>
	public delegate OpResult Opecode(Environment thread);


	/// <summary>命令の実行結果</summary>
	public enum OpResult
	{
		/// <summary>中断命令を実行</summary>
		Abort,
		/// <summary>命令実行成功</summary>
		Continue,
		/// <summary>命令の実行がブロックされた</summary>
		Wait,
		/// <summary>returnされた</summary>
		Return,
	}
}
