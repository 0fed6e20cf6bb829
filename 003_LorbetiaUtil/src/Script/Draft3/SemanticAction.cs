/*
 * Turns grammar reductions into LINQ expression trees and script nodes. Literals become typed
 * constants, operators become Expression factory calls, and statements, patterns and lists are
 * built or extended from arguments that were already reduced. Errors reported through syntax_error
 * and stack_overflow surface as InvalidOperationException.
 */
using System;
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3{
    class SemanticAction : ISemanticAction{
        public void syntax_error(){ throw new InvalidOperationException("syntax error"); }
        public void stack_overflow(){ throw new InvalidOperationException("stack overflow"); }
        public Cond MakeCond(LValue arg0){ return new Cond(arg0); }
        public Expression Identity(Expression arg0){ return arg0; }
        public Expression Identity(LValue arg0){ return arg0.Expression; }
        /// <summary>
        /// Constants carry their C# type, so an Int32 literal and a double literal stay distinct
        /// types in later operators.
        /// </summary>
        public Expression Identity(bool arg0){ return Expression.Constant(arg0, typeof(bool)); }
        public Expression Identity(double arg0){ return Expression.Constant(arg0, typeof(double)); }
        public Expression Identity(Int32 arg0){ return Expression.Constant(arg0, typeof(Int32)); }
        public Expression Identity(string arg0){ return Expression.Constant(arg0, typeof(string)); }
        public Expression LValueToRValue(LValue arg0){ return arg0.Expression; }
        /// <summary>
        /// Expression.Add and the other binary factories throw InvalidOperationException when no
        /// operator exists for the two operand types, such as Int32 plus double, because no
        /// conversion is inserted here.
        /// </summary>
        public Expression MakeAdd(Expression arg0, Expression arg1){ return Expression.Add(arg0, arg1); }
        /// <summary>
        /// Expression.And and Expression.Or are the non-short-circuit forms, so both operands are
        /// evaluated; the left operand is taken from the LValue's Expression.
        /// </summary>
        public Expression MakeAnd(LValue arg0, Expression arg1){ return Expression.And(arg0.Expression, arg1); }
        public Expression MakeDiv(Expression arg0, Expression arg1){ return Expression.Divide(arg0, arg1); }
        public Expression MakeEqual(Expression arg0, Expression arg1){ return Expression.Equal(arg0, arg1); }
        public Expression MakeGreater(Expression arg0, Expression arg1){ return Expression.GreaterThan(arg0, arg1); }
        public Expression MakeGtEq(Expression arg0, Expression arg1){ return Expression.GreaterThanOrEqual(arg0, arg1); }
        public Expression MakeLesser(Expression arg0, Expression arg1){ return Expression.LessThan(arg0, arg1); }
        public Expression MakeLtEq(Expression arg0, Expression arg1){ return Expression.LessThanOrEqual(arg0, arg1); }
        public Expression MakeMul(Expression arg0, Expression arg1){ return Expression.Multiply(arg0, arg1); }
        /// <summary>
        /// Expression.Not on a bool operand is logical negation; on an integer operand it is
        /// bitwise complement.
        /// </summary>
        public Expression MakeNot(LValue arg0){ return Expression.Not(arg0.Expression); }
        public Expression MakeNotEqual(Expression arg0, Expression arg1){ return Expression.NotEqual(arg0, arg1); }
        public Expression MakeOr(LValue arg0, Expression arg1){ return Expression.Or(arg0.Expression, arg1); }
        public Expression MakeSub(Expression arg0, Expression arg1){ return Expression.Subtract(arg0, arg1); }
        public GlobalVariable MakeGlobalVariable(string arg0, Expression arg1){ return new GlobalVariable(arg0, arg1); }
        public LValue MakeRefer(Expression arg0){ return new LValue(arg0); }
        public LValue ToLValue(string arg0){ return new LValue(arg0); }
        public Pattern MakePattern(Cond arg0, StatementList arg1){ return new Pattern(arg0, arg1); }
        public Pattern MakePattern(Cond arg0, StatementList arg1, string arg2){ return new Pattern(arg0, arg1, arg2); }
        /// <summary>
        /// Both AddPattern overloads change the list passed in and return that same instance, so
        /// global variables and patterns build up in one PatternList in reduction order.
        /// </summary>
        public PatternList AddPattern(PatternList arg0, GlobalVariable arg1){ arg0.Variables.Add(arg1); return arg0; }
        public PatternList AddPattern(PatternList arg0, Pattern arg1){ arg0.Patterns.Add(arg1); return arg0; }
        public PatternList MakePtnList(){ return new PatternList(); }
        public Statement MakeAssign(LValue arg0, Expression arg1){ return Statement.Assign(arg0, arg1); }
        public Statement MakeBreak(){ return Statement.Break(); }
        public Statement MakeCall(string arg0){ return Statement.Call(arg0); }
        public Statement MakeCall(string arg0, Cond arg1){ return Statement.Call(arg0, arg1); }
        public Statement MakeContinue() { return Statement.Continue(); }
        public Statement MakeIf(Expression arg0, StatementList arg1){ return Statement.If(arg0, arg1); }
        public Statement MakeIf(Expression arg0, StatementList arg1, StatementList arg2){ return Statement.If(arg0, arg1, arg2); }
        public Statement MakeRepeat(Expression arg0, StatementList arg1){ return Statement.Repeat(arg0, arg1); }
        public Statement MakeRepeat(LValue arg0, Expression arg1, Expression arg2, StatementList arg3){ return Statement.Repeat(arg0, arg1, arg2, arg3); }
        /// <summary>
        /// AddStatement appends in place and returns the same list; ListToBlock likewise passes its
        /// list through unchanged.
        /// </summary>
        public StatementList AddStatement(StatementList arg0, Statement arg1){ arg0.Statements.Add(arg1); return arg0; }
        public StatementList	ListToBlock(StatementList arg0){ return arg0; }
        public StatementList MakeBlankStatement(){ return new StatementList(); }
        /// <summary>
        /// MakeStatementList and StatementToBlock both wrap a single statement in a new list;
        /// MakeBlankStatement gives an empty one.
        /// </summary>
        public StatementList MakeStatementList(Statement arg0){ return new StatementList(arg0); }
        public StatementList StatementToBlock(Statement arg0){ return new StatementList(arg0); }
    }
}
