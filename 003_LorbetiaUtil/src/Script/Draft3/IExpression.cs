/*
 * Lets a script node turn itself into a LINQ expression tree.
 */
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3
{
	public interface IExpression
	{
		System.Linq.Expressions.Expression ToExpression();
	}
}
