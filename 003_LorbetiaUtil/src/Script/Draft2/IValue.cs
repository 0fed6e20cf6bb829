/*
 * Exposes a script value as an object, with a typed view in IValue<T>.
 */
using System;

using Type = System.Type;

namespace Lorbetia.Util.Script.Draft2
{
	public interface IValue
	{
		object Val { get; }
	}
	public interface IValue<T> : IValue
	{
		T ValT { get; }
	}
}
