using System;

namespace Lorbetia.Util.Script.Draft2
{
	/// <param name="env">変数環境フレーム</param>
	public interface IOperation
	{
		/// <summary>命令を実行</summary>
		OpResult Eval(Environment env);

		/// <summary>次の命令</summary>
		IOperation Next{get;set;}
	}
}
