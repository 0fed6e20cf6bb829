/*
 * Lists the actions run as grammar rules are reduced. Values and operators become
 * System.Linq.Expressions nodes, and the rest become script nodes such as Cond, LValue, Pattern
 * and Statement. syntax_error and stack_overflow report failures. The Identity overloads lift
 * literals, lvalues or finished expressions into an Expression. The Add methods take a list and
 * one item and return a list, so lists grow one rule at a time.
 */
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3
{
internal interface ISemanticAction
{
	void syntax_error();
	void stack_overflow();
	Cond			MakeCond(LValue l);
	Expression		Identity(Expression e);
	Expression		Identity(LValue l);
	Expression		Identity(bool b);
	Expression		Identity(double i);
	Expression		Identity(int i);
	Expression		Identity(string s);
	Expression		LValueToRValue(LValue l);
	Expression		MakeAdd(Expression e1, Expression e2);
	/// <summary>
	/// Unlike the arithmetic and comparison builders, MakeAnd, MakeOr and MakeNot take an LValue as
	/// their first or only operand.
	/// </summary>
	Expression		MakeAnd(LValue l, Expression e);
	Expression		MakeDiv(Expression e1, Expression e2);
	Expression		MakeEqual(Expression e1, Expression e2);
	Expression		MakeGreater(Expression e1, Expression e2);
	Expression		MakeGtEq(Expression e1, Expression e2);
	Expression		MakeLesser(Expression e1, Expression e2);
	Expression		MakeLtEq(Expression e1, Expression e2);
	Expression		MakeMul(Expression e1, Expression e2);
	Expression		MakeNot(LValue l);
	Expression		MakeNotEqual(Expression e1, Expression e2);
	Expression		MakeOr(LValue l, Expression e);
	Expression		MakeSub(Expression e1, Expression e2);
	GlobalVariable	MakeGlobalVariable(string v, Expression e);
	LValue		MakeRefer(Expression e);
	LValue		ToLValue(string v);
	Pattern		MakePattern(Cond c, StatementList l);
	Pattern		MakePattern(Cond c, StatementList l, string s);
	PatternList		AddPattern(PatternList p, GlobalVariable v);
	PatternList		AddPattern(PatternList p1, Pattern p2);
	PatternList		MakePtnList();
	Statement		MakeAssign(LValue l, Expression e);
	Statement		MakeBreak();
	Statement		MakeCall(string s);
	Statement		MakeCall(string s, Cond c);
	Statement		MakeContinue();
	Statement		MakeIf(Expression e, StatementList l);
	Statement		MakeIf(Expression e, StatementList l1, StatementList l2);
	Statement		MakeRepeat(Expression e, StatementList l);
	/// <summary>
	/// This MakeRepeat overload takes an LValue and two Expressions besides the body, while the
	/// other takes one Expression.
	/// </summary>
	Statement		MakeRepeat(LValue l, Expression e1, Expression e2, StatementList l1);
	StatementList		AddStatement(StatementList l, Statement s);
	StatementList		ListToBlock(StatementList l);
	StatementList		MakeBlankStatement();
	StatementList		MakeStatementList(Statement s);
	StatementList		StatementToBlock(Statement s);
}
}
