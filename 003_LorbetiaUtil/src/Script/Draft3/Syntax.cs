/*
 * Defines the syntax nodes that the parser's reductions produce, such as LValue and
 * GlobalVariable, and their conversion to System.Linq.Expressions trees. Pattern pairs a condition
 * on a State with an action, and Proceed runs the action when the condition holds. Its other
 * constructors only keep the parsed condition, statement list and name. Statements are created
 * through static factories and converted with ToExpression; the assignment node builds
 * Expression.Assign from an LValue's Expression and a right-hand expression. StatementList,
 * LValue, GlobalVariable and Cond store the pieces they are given.
 */
using System;
using System.Reflection.Emit;
using System.Linq.Expressions;

using System.Collections.Generic;

namespace Lorbetia.Util.Script.Draft3
{
    class Pattern
    {
        public Func<State, bool> Cond { get; private set; }
        public Action<State>    Action { get; private set; }
        public Pattern(Func<State, bool> cond, Action<State> act)
        {
            this.Cond = cond;
            this.Action = act;
        }
        private Cond        arg1;
        private StatementList arg2;
        private string        arg3;
        public Pattern(Cond arg1, StatementList arg2)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
        }
        public Pattern(Cond arg1, StatementList arg2, string arg3)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.arg3 = arg3;
        }
        /// <summary>
        /// Runs Action only when Cond returns true for state. Both delegates must come from the
        /// delegate constructor, because the other constructors leave them null.
        /// </summary>
        public void Proceed(State state)
        {
            if (Cond(state))
                Action(state);
        }
        /// <summary>
        /// Works like Proceed(state) but tests the supplied cond instead of Cond; Action must still
        /// be set.
        /// </summary>
        public void Proceed(State state, Func<State, bool> cond)
        {
            if (cond(state))
                Action(state);
        }
    }

    class PatternList
    {
        public List<Pattern> Patterns { get; private set; }
        public List<GlobalVariable> Variables { get; private set; }
    }

    abstract class Statement : IExpression
    {
        /// <summary>
        /// The node's ToExpression calls Expression.Assign, which throws ArgumentException unless
        /// arg0.Expression is writable and arg1's type can be assigned to it.
        /// </summary>
        internal static Statement Assign(LValue arg0, Expression arg1)
            { return new AssignStatement() { arg0 = arg0, arg1 = arg1}; }
        private class AssignStatement : Statement
        {
            public LValue arg0;
            public Expression arg1;
            public override Expression ToExpression()
            {
                return System.Linq.Expressions.Expression.Assign(arg0.Expression, arg1);
            }
        }
        internal static Statement Break()
            { return new BreakStatement(); }
        private class BreakStatement : Statement
        {
            public override System.Linq.Expressions.Expression ToExpression()
            { throw new NotImplementedException(); }
        }
        internal static Statement Call(string arg0)
            { throw new NotImplementedException(); }
        internal static Statement Call(string arg0, Cond arg1)
            { throw new NotImplementedException(); }
        internal static Statement Continue()
            { throw new NotImplementedException(); }
        internal static Statement If(Expression arg0, StatementList arg1)
            { throw new NotImplementedException(); }
        internal static Statement If(Expression arg0, StatementList arg1, StatementList arg2)
            { throw new NotImplementedException(); }
        internal static Statement Repeat(Expression arg0, StatementList arg1)
            { throw new NotImplementedException(); }
        internal static Statement Repeat(LValue arg0, Expression arg1, Expression arg2, StatementList arg3)
            { throw new NotImplementedException(); }
        public abstract Expression ToExpression();
    }

    class StatementList
    {
        public List<Statement> Statements { get; private set; }
        /// <summary>
        /// Chains to the parameterless constructor so that Statements exists before the first
        /// statement is added.
        /// </summary>
        public StatementList(Statement arg1) : this()
        { Statements.Add(arg1); }
        public StatementList()
        { Statements = new List<Statement>(); }
    }

    /// <summary>
    /// Keeps either the name string or the Expression it was built from in a private field. The
    /// public Expression property is separate and is what the assignment node reads.
    /// </summary>
    class LValue
    {
        private string arg1; // Ident
        private Expression arg1_2;
        public LValue(string arg1)
        { this.arg1 = arg1; }
        public LValue(Expression arg1_2)
        { this.arg1_2 = arg1_2; }
        public Expression Expression { get; set; }
    }

    class GlobalVariable
    {
        private string arg1; // Ident
        private Expression arg2;
        public GlobalVariable(string arg1, Expression arg2)
        { this.arg1 = arg1; this.arg2 = arg2; }
    }

    class Cond
    {
        private LValue arg1;
        public Cond(LValue arg1)
        { this.arg1 = arg1; }
        public Func<State, bool> GetDelegate()
        { throw new NotImplementedException(); }
    }
}
