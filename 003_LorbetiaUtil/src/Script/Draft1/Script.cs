/*
 * Implements a dynamic type system for scripts. Each Type subclass describes a script type: its
 * name, default value, operators and conversions. Value pairs a Type with a raw object. The base
 * Type answers false to every Supports check and throws from the matching Eval and Convert
 * methods, so a subclass overrides each pair together. Types are looked up by name in a static
 * dictionary.
 */
using System;
using System.Collections.Generic;

namespace Lorbetia.Util.Script.Draft1
{
	#region 演算命令
	/// <summary>
	/// Operator codes passed to Type.SupportsOperator and EvalOperator; each member's summary gives
	/// its script symbol.
	/// </summary>
	public enum Opecode
	{
		// 算術
		/// <summary>2項演算 "+"</summary>
		Add,
		/// <summary>2項演算 "-"
		/// <example>(2)"-"(3) -> -1</example></summary>
		Sub,
		/// <summary>2項演算 "*"</summary>
		Mul,
		/// <summary>2項演算 "/"
		/// <example>(2)"/"(3) -> 0.66...</example></summary>
		Div,
		/// <summary>2項演算 "%"</summary>
		Modulo,

		// 比較
		/// <summary>2項比較演算 "="
		/// <example>(2)"="(3) -> False</example></summary>
		Equal,
		/// <summary>2項比較演算 "&lt;|&gt;"</summary>
		Differ,
		/// <summary>2項比較演算 "&gt;"</summary>
		Greater,
		/// <summary>2項比較演算 "&gt;="</summary>
		GreaterEq,
		/// <summary>2項比較演算 "&lt;"</summary>
		Less,
		/// <summary>2項比較演算 "&lt;="</summary>
		LessEq,

		// Bit
		/// <summary>2項Bit演算 "&amp;"</summary>
		And,
		/// <summary>2項Bit演算 "&amp;&amp;"</summary>
		AndAnd,
		/// <summary>2項Bit演算 "|"</summary>
		Or,
		/// <summary>2項Bit演算 "||"</summary>
		OrOr,
		/// <summary>2項Bit演算 "^"</summary>
		Xor,
		/// <summary>2項Bit演算 "^^"</summary>
		XorXor,

		/// <summary>単項演算 "!"</summary>
		Not,
		/// <summary>単項演算 乗算逆演算 "-"</summary>
		Negate,
	}
	#endregion

	#region Type
	public class Type
	{
		#region タイプ登録
		/// <summary>タイプライブラリ</summary>
		protected static Dictionary<string, Type> TypeLibrary;

		public readonly IPlugin Plugin;
		
		/// <summary>名前からタイプを取得する</summary>
		public static Type GetType(string typename)
		{
			Type ret;
			// TryGetValue leaves ret null when the name is not registered, so an unknown name
			// returns null instead of throwing.
			TypeLibrary.TryGetValue(typename, out ret);
			return ret;
		}


		#endregion

		#region 演算
		
		#region タイプ名
		/// <summary>タイプ名を提供する</summary>
		public virtual string TypeName { get { return "None"; } }
		#endregion

		#region 演算提供判定
		/// <summary>指定したタイプに対する演算をサポートするかを判定する</summary>
		/// <param name="op">演算子</param>
		/// <param name="type">オペランドの型（2項演算用）</param>
		/// <returns>サポートしていればTrue</returns>
		public virtual bool SupportsOperator(Opecode op, Type type)
		{
			// The base type supports no operator for any operand type, matching EvalOperator
			// below, which always throws.
			return false;
		}

		/// <summary>指定したタイプに対する演算を提供する</summary>
		/// <param name="op">演算子</param>
		/// <param name="type">オペランドの型（2項演算用）</param>
		/// <returns>演算結果</returns>
		public virtual Value EvalOperator(Opecode op, Type type)
		{
			// The message is the enum name plus a fixed suffix, e.g. Opecode.Div gives
			// "Divはサポートされていません。".
			throw new ScriptNotSupportedExceptin(op.ToString());
		}
		#endregion

		#endregion

		#region コンストラクタ
		/// <summary>インスタンスを作成する</summary>
		/// <param name="param">コンストラクタパラメータ</param>
		/// <returns>作成したインスタンス</returns>
		public virtual Value CreateInstance(Value[] param)
		{
			// The base version ignores param and wraps DefaultValue, which is null unless a
			// subclass overrides it.
			return new Value()
			{
				Type = this,
				InnerValue = this.DefaultValue,
			};
		}
		#endregion

		#region コンバータ

		#region 変換可能判定

		#region バイナリ演算用タイプ変換判定
		/// <summary>指定したタイプからの変換をサポートするかを判定する</summary>
		/// <param name="type">変換元型</param>
		/// <returns>サポートしていればtrue</returns>
		public virtual bool SupportsConvertFrom(Type type)
		{
			return false;
		}

		/// <summary>Valueを自身の型へ変換する</summary>
		/// <param name="val">変換元値</param>
		/// <returns>変換した結果</returns>
		public virtual Value ConvertFrom(Value val)
		{
			// The source type's name comes first and this type's name second.
			throw new ScriptTypeConversionException(val.Type.TypeName, this.TypeName);
		}
		#endregion

		#region キャスト演算用タイプ変換判定
		/// <summary>指定したタイプへの変換をサポートするかを判定する</summary>
		/// <param name="type">変換先型</param>
		/// <returns>サポートしていればtrue</returns>
		public virtual bool SupportsConvertTo(Type type)
		{
			return false;
		}

		/// <summary>自身の型の値を指定した型へ変換する</summary>
		/// <param name="typeTo">変換先の型</param>
		/// <param name="val">変換挑む値</param>
		/// <returns>変換結果</returns>
		public virtual object ConvertTo(Type typeTo, object val)
		{
			throw new ScriptTypeConversionException(this.TypeName, typeTo.TypeName);
		}

		#endregion

		#endregion
		#endregion

		#region 既定の値

		#region 既定の値
		/// <summary>既定の値</summary>
		public virtual object DefaultValue
		{
			get { return null; }
		}
		#endregion

		#endregion
	}
	#endregion

	#region 整数型
	/// <summary>
	/// The script integer type is named "Integer" and defaults to a boxed 0; it adds no operators
	/// or conversions.
	/// </summary>
	public class IntegerType : Type
	{
		#region Type

		#region タイプ名
		public override string TypeName
		{
			get
			{
				return "Integer";
			}
		}
		#endregion

		#region 規定値
		public override object DefaultValue
		{
			get
			{
				// The value is a boxed int, so consumers can unbox it with (int).
				return 0;
			}
		}
		#endregion

		#region インスタンス作成
		public override Value CreateInstance(Value[] param)
		{
			Value ret = new Value();
			// A null param gives the default 0. Otherwise the first element's InnerValue is taken
			// as is and the rest are ignored. An empty array throws IndexOutOfRangeException.
			if (param != null)
			{
				ret.InnerValue = param[0].InnerValue;
			}
			else
			{
				ret.InnerValue = this.DefaultValue;
			}
			ret.Type = this;
			return ret;
		}
		#endregion

		#region 変換

		#region 変換判定
		public override bool SupportsConvertFrom(Type type)
		{
			// Defers to the base, so no source type is accepted and Value.ConvertTo falls back to
			// the source type's ConvertTo.
			return base.SupportsConvertFrom(type);
		}
		#endregion

		#endregion

		#endregion
	}
	#endregion

	#region 倍精度実数型
	/// <summary>
	/// Overrides nothing, so it reports TypeName "None", a null default and no operators or
	/// conversions; the same holds for StringType and HandlerType.
	/// </summary>
	public class FloatType : Type
	{

	}
	#endregion

	#region 文字列型
	public class StringType : Type
	{

	}
	#endregion

	#region ハンドラ型
	public class HandlerType : Type
	{
	}
	#endregion

	#region Value
	/// <summary>
	/// Holds the Type that interprets the value and the raw object it carries; both fields are
	/// public and mutable.
	/// </summary>
	public class Value
	{
		public Type Type;
		public object InnerValue;

		public Value Clone()
		{
			// Shallow copy: the new Value shares the same Type and InnerValue references.
			return new Value()
			{
				Type = this.Type,
				InnerValue = InnerValue,
			};
		}
		
		public Value ConvertTo(Type typeTo)
		{
			// The target type is asked first; if it declines, the source type's ConvertTo result
			// is rewrapped with typeTo. For example, Integer to IntegerType: SupportsConvertFrom
			// is false, so Type.ConvertTo throws ScriptTypeConversionException("Integer",
			// "Integer").
			if (typeTo.SupportsConvertFrom(this.Type)) return typeTo.ConvertFrom(this);
			else
			{
				return new Value()
				{
					InnerValue = this.Type.ConvertTo(typeTo, this.InnerValue),
					Type = typeTo,
				};
			}
		}
	}
	#endregion

	#region ScriptTypeConversionException
	public class ScriptTypeConversionException : Exception
	{
		/// <summary>
		/// TypeFrom and TypeTo hold the two names apart from the formatted message.
		/// </summary>
		public ScriptTypeConversionException(string typeFrom, string typeTo) : base(string.Format("{0}から{1}への変換に失敗しました。", typeFrom, typeTo))
		{
			this.TypeFrom = typeFrom;
			this.TypeTo = typeTo;
		}

		public string TypeFrom;
		public string TypeTo;
	}
	#endregion

	#region ScriptNotSupportedExceptin
	public class ScriptNotSupportedExceptin : Exception
	{
		public ScriptNotSupportedExceptin(string opname) : base(opname + "はサポートされていません。")
		{

		}
	}
	#endregion

	#region ScriptOperationException
	public class ScriptOperationException : Exception
	{
		/// <summary>
		/// Prefixes every message with a fixed run-error label.
		/// </summary>
		public ScriptOperationException(string message) : base("スクリプト実行エラーです。 : " + message)
		{
		}
	}
	#endregion
}
