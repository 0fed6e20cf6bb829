/*
 * Builds System.Linq.Expressions trees for less-or-equal comparison, addition and subtraction as
 * part of a table-driven shift-reduce parser. Each state_N method looks at one lookahead token and
 * does one of three things: it shifts the token with push_stack, pairing the next state with its
 * goto method; it reduces the top stack entries through a builder on sa, pops them and passes the
 * built Expression to the gotof of the state now on top; or it reports a syntax error. Each
 * gotof_N maps a nonterminal index to the state to push, storing the reduced value with it. Kleene
 * and Slash are shifted where Plus and Minus would reduce, so they bind tighter. The error field
 * is the shared failure flag.
 */
using System;
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3
{
    #region Parser

    partial class Parser
    {
        /// <summary>
        /// State with a complete three-entry LtEq form on top: left operand, comparison token,
        /// right operand. Plus and Minus are shifted to states 81 and 83, so the right side keeps
        /// growing before the comparison is built. In a &lt;= b + c, the Plus arriving with b on
        /// top is shifted, and MakeLtEq later receives b + c. Every other listed token ends the
        /// comparison.
        /// </summary>
        private bool state_79 (Token token, object val)
        {
            // The switch looks only at the token kind. The value val is used only when the token
            // is shifted and is never read by a reduction.
            switch (token) {
            // Break and every other reduce case in this method are identical. The lookahead only
            // permits the reduction and has no part in the tree that is built.
            case Token.Break: 
            {
                // Operands sit at positions 0 and 2 of the three-entry handle. Position 1 holds
                // the comparison token, which is not passed to MakeLtEq and disappears with the
                // pop.
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                // Pop only after both get_arg calls. The arguments are read from the entries being
                // removed, and only after the pop does stack_top() return the state that lay below
                // the handle.
                pop_stack(3);
                // The gotof of the uncovered state picks the successor for nonterminal 0 and
                // stores result with it. The lookahead is not pushed here, and this method returns
                // whatever that gotof returns.
                return stack_top().gotof(0, result);
            }
            // A closing parenthesis finishes the comparison the same way, so the whole a <= b
            // becomes one value before any state below deals with the parenthesis.
            case Token.CParenthes: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            case Token.Call: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            // Comma also ends the comparison, so a comparison can be followed by a separator
            // without being split.
            case Token.Comma: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            case Token.Continue: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            case Token.Doller: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            // Ident following a finished comparison reduces too. Two adjacent expressions are not
            // an error at this point; whether that sequence is legal is decided by the state
            // reached through the goto.
            case Token.Ident: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            case Token.If: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            // Minus starts a subtraction on the right side of the comparison. The token and its
            // val are pushed with state_83, where the subtrahend must begin.
            case Token.Minus: 
            {
                push_stack(state_83, gotof_83, val);
                // False is returned after a shift, the same value the error branch returns. Only
                // the error field tells a shift from a failure.
                return false;
            }
            case Token.OBrace: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            // Plus is shifted to state_81 for the same reason as Minus: the additive form must be
            // complete before MakeLtEq is called.
            case Token.Plus: 
            {
                push_stack(state_81, gotof_81, val);
                return false;
            }
            case Token.Repeat: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            case Token.Semicolon: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeLtEq(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(0, result);
            }
            // Tokens not listed reach this branch, including Lt, LtEq, Gt, GtEq, Equal, NotEqual,
            // Kleene and Slash. A second comparison arriving while this state is on top is
            // therefore reported through sa.syntax_error rather than chained. The error flag is
            // set after the report.
            default:
                sa.syntax_error();
                error = true;
                return false;
            }
        }

        /// <summary>
        /// State 80 has no goto transitions. This method pushes nothing and returns true for any
        /// index.
        /// </summary>
        private bool gotof_80 (int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// State with a single operand on top. Kleene and Slash shift to 86 and 88, so the operand
        /// becomes the left side of a product or quotient; in a Kleene b, a sits here when Kleene
        /// arrives. Any other listed follower wraps the operand through sa.Identity and reduces it
        /// to nonterminal 2, the level where Plus and Minus combine.
        /// </summary>
        private bool state_80 (Token token, object val)
        {
            switch (token) {
            case Token.Break: 
            {
                // get_arg(1, 0) reads the one and only entry of this one-symbol handle.
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                // The single entry is removed before asking for the new top, so the goto is taken
                // from the state under the operand.
                pop_stack(1);
                // Nonterminal 2 is the same index the MakeAdd and MakeSub reductions produce. The
                // states above therefore see a lone operand and a finished sum or difference
                // alike.
                return stack_top().gotof(2, result);
            }
            case Token.CParenthes: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.Call: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.Comma: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.Continue: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.Doller: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.Equal: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            // Comparison tokens such as Gt reduce the operand to nonterminal 2 first, so a
            // comparison receives a complete additive value on its left.
            case Token.Gt: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.GtEq: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.Ident: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.If: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            // Kleene is shifted rather than reduced, so the operand on top becomes the left
            // factor. gotof_86 later places whatever follows.
            case Token.Kleene: 
            {
                push_stack(state_86, gotof_86, val);
                return false;
            }
            case Token.Lt: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.LtEq: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            // Minus reduces here, lifting the operand to nonterminal 2 so it can be the left side
            // of a subtraction.
            case Token.Minus: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.NotEqual: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.OBrace: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            // Plus likewise reduces first: in a + b, a is turned into nonterminal 2 before the
            // Plus is shifted by a state below.
            case Token.Plus: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.Repeat: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.Semicolon: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(2, result);
            }
            case Token.Slash: 
            {
                // Slash is shifted to state_88 for the same precedence reason as Kleene.
                push_stack(state_88, gotof_88, val);
                return false;
            }
            // Tokens that can only start an operand reach this branch when they appear directly
            // after one. Examples are Boolean, Integer, Number, String and OParenthes. They are
            // reported through sa.syntax_error and the error flag is set.
            default:
                sa.syntax_error();
                error = true;
                return false;
            }
        }

        /// <summary>
        /// Goto table used after a Plus has been shifted into state_81. A finished nonterminal 10
        /// is the right operand and moves to state_82, where the sum is built. Index 11 moves to
        /// state_85, and index 3 to state_98. The value v is stored with the new state so that
        /// later get_arg calls can read it. Unknown indices return false with the stack unchanged.
        /// </summary>
        private bool gotof_81 (int nonterminal_index, object v)
        {
            switch (nonterminal_index) {
            case 10: 
            {
                // The result of push_stack is returned as this goto's own result, which in turn
                // becomes the result of the state method that reduced.
                return push_stack(state_82, gotof_82, v);
            }
            case 11: 
            {
                return push_stack(state_85, gotof_85, v);
            }
            case 3: 
            {
                return push_stack(state_98, gotof_98, v);
            }
            // No other nonterminal may follow a Plus. Returning false here does not set error.
            default:
                return false;
            }
        }

        /// <summary>
        /// Start of the right operand after Plus. Only tokens that can open an operand are
        /// accepted, and each is shifted into its own state, so a + + b or a + Kleene b finds no
        /// case and ends in the error branch. state_83 has the same token table; the two states
        /// differ only in their goto methods.
        /// </summary>
        private bool state_81 (Token token, object val)
        {
            switch (token) {
            case Token.Boolean: 
            {
                push_stack(state_94, gotof_94, val);
                return false;
            }
            case Token.Doller: 
            {
                push_stack(state_90, gotof_90, val);
                return false;
            }
            case Token.Ident: 
            {
                push_stack(state_99, gotof_99, val);
                return false;
            }
            case Token.Integer: 
            {
                push_stack(state_93, gotof_93, val);
                return false;
            }
            case Token.Number: 
            {
                push_stack(state_91, gotof_91, val);
                return false;
            }
            // An opening parenthesis shifts to state_95. Any reduction that later pops back down
            // to state_81 delivers its nonterminal through gotof_81, just like a plain literal
            // would.
            case Token.OParenthes: 
            {
                push_stack(state_95, gotof_95, val);
                return false;
            }
            // Each literal kind has its own successor state, so the token's val stays in the
            // shifted entry until a reduction reads it.
            case Token.String: 
            {
                push_stack(state_92, gotof_92, val);
                return false;
            }
            // Reached when the token after Plus cannot begin an operand, for example a closing
            // parenthesis in a + ). The failure is reported through sa.syntax_error and the error
            // flag is set.
            default:
                sa.syntax_error();
                error = true;
                return false;
            }
        }

        /// <summary>
        /// State 82 has no goto entries. This method returns true and pushes nothing.
        /// </summary>
        private bool gotof_82 (int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Three entries on top: left operand, Plus token, right operand. Kleene and Slash are
        /// shifted, so in a + b Kleene c the product is completed before this addition is reduced.
        /// Every other listed follower reduces with sa.MakeAdd to nonterminal 2, Plus and Minus
        /// included, which makes addition left-associative.
        /// </summary>
        private bool state_82 (Token token, object val)
        {
            switch (token) {
            case Token.Break: 
            {
                // Index 0 is the left operand and index 2 the right one. The Plus entry at index 1
                // carries no value into MakeAdd and is discarded with the pop.
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                // The handle is popped after both reads. stack_top() then yields the state that
                // was current before the left operand was pushed.
                pop_stack(3);
                // Goto on nonterminal 2, so the finished sum can itself become the left operand of
                // another Plus or Minus.
                return stack_top().gotof(2, result);
            }
            case Token.CParenthes: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Call: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Comma: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Continue: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Doller: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            // Equal reduces the sum first, so in a + b Equal c the whole a + b is compared, not
            // just b.
            case Token.Equal: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Gt: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.GtEq: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Ident: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.If: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            // Shifting Kleene here, instead of reducing, is what gives it higher precedence. With
            // 1 + 2 Kleene 3, state 86 takes over while 2 is still on top, and MakeAdd receives
            // the product as its right side.
            case Token.Kleene: 
            {
                push_stack(state_86, gotof_86, val);
                return false;
            }
            case Token.Lt: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.LtEq: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            // Reducing on Minus keeps addition and subtraction at one precedence level, left to
            // right. 1 + 2 - 3 first builds MakeAdd(1, 2), and the subtraction then applies to
            // that sum.
            case Token.Minus: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.NotEqual: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.OBrace: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            // A second Plus reduces before it is shifted. 1 + 2 + 3 nests as MakeAdd(MakeAdd(1,
            // 2), 3).
            case Token.Plus: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Repeat: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Semicolon: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeAdd(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            // Slash is shifted for the same reason as Kleene, so a + b Slash c divides b by c
            // before adding.
            case Token.Slash: 
            {
                push_stack(state_88, gotof_88, val);
                return false;
            }
            // Reached when an operand-starting token such as Integer or OParenthes directly
            // follows the right operand. The failure is reported through sa.syntax_error and the
            // error flag is set.
            default:
                sa.syntax_error();
                error = true;
                return false;
            }
        }

        /// <summary>
        /// Goto table used after a Minus has been shifted into state_83. A finished nonterminal 10
        /// goes to state_84, the subtraction reducer, instead of state_82. Indices 11 and 3 share
        /// their targets with the addition path, and unknown indices return false without pushing.
        /// </summary>
        private bool gotof_83 (int nonterminal_index, object v)
        {
            switch (nonterminal_index) {
            case 10: 
            {
                return push_stack(state_84, gotof_84, v);
            }
            case 11: 
            {
                return push_stack(state_85, gotof_85, v);
            }
            case 3: 
            {
                return push_stack(state_98, gotof_98, v);
            }
            default:
                return false;
            }
        }

        /// <summary>
        /// Opening of the subtrahend after Minus. The shift table matches state_81 token for token,
        /// so any operand form allowed after Plus is also allowed after Minus. Only gotof_83,
        /// paired with this state, sends the finished operand to the subtraction reducer.
        /// </summary>
        private bool state_83 (Token token, object val)
        {
            switch (token) {
            case Token.Boolean: 
            {
                push_stack(state_94, gotof_94, val);
                return false;
            }
            case Token.Doller: 
            {
                push_stack(state_90, gotof_90, val);
                return false;
            }
            case Token.Ident: 
            {
                push_stack(state_99, gotof_99, val);
                return false;
            }
            case Token.Integer: 
            {
                push_stack(state_93, gotof_93, val);
                return false;
            }
            case Token.Number: 
            {
                push_stack(state_91, gotof_91, val);
                return false;
            }
            case Token.OParenthes: 
            {
                push_stack(state_95, gotof_95, val);
                return false;
            }
            case Token.String: 
            {
                push_stack(state_92, gotof_92, val);
                return false;
            }
            // Reached when Minus is followed by something that cannot open an operand, for example
            // a second Minus in a - - b. The failure is reported through sa.syntax_error and the
            // error flag is set.
            default:
                sa.syntax_error();
                error = true;
                return false;
            }
        }

        /// <summary>
        /// State 84 has no goto entries. This method returns true for any index without touching
        /// the stack.
        /// </summary>
        private bool gotof_84 (int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Three entries on top: minuend, Minus token, subtrahend. The handle reduces with
        /// sa.MakeSub to nonterminal 2, the same index as addition, so sums and differences mix
        /// freely. Kleene and Slash are shifted so they bind tighter: 10 - 4 Slash 2 subtracts the
        /// quotient 2 and gives 8.
        /// </summary>
        private bool state_84 (Token token, object val)
        {
            switch (token) {
            case Token.Break: 
            {
                // Index 0 is the minuend and index 2 the subtrahend. Swapping the get_arg
                // positions would reverse the sign of every difference.
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                // The difference goes to the uncovered state as nonterminal 2, so it can serve as
                // the left operand of a further Plus or Minus.
                return stack_top().gotof(2, result);
            }
            case Token.CParenthes: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Call: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Comma: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Continue: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Doller: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Equal: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Gt: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.GtEq: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Ident: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.If: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            // Kleene is shifted so the product is built first. In 7 - 2 Kleene 3, MakeSub receives
            // 7 and the product, giving 1.
            case Token.Kleene: 
            {
                push_stack(state_86, gotof_86, val);
                return false;
            }
            case Token.Lt: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.LtEq: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            // Reducing on another Minus makes subtraction left-associative. 5 - 2 - 1 becomes
            // MakeSub(MakeSub(5, 2), 1), which is 2, not 5 - (2 - 1), which would be 4.
            case Token.Minus: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.NotEqual: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.OBrace: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            // Plus also reduces first. 5 - 2 + 1 builds MakeSub(5, 2) and then adds 1, giving 4
            // rather than 2.
            case Token.Plus: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Repeat: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            case Token.Semicolon: 
            {
                System.Linq.Expressions.Expression argc_3 = (System.Linq.Expressions.Expression)get_arg(3, 0);
                System.Linq.Expressions.Expression argc_5 = (System.Linq.Expressions.Expression)get_arg(3, 2);
                System.Linq.Expressions.Expression result = sa.MakeSub(argc_3, argc_5);
                pop_stack(3);
                return stack_top().gotof(2, result);
            }
            // Slash shifts to state_88, the same successor states 80 and 82 use, so division after
            // a subtrahend is handled by the same path.
            case Token.Slash: 
            {
                push_stack(state_88, gotof_88, val);
                return false;
            }
            // Tokens that cannot follow a subtrahend are reported through sa.syntax_error, and the
            // error flag is set before returning.
            default:
                sa.syntax_error();
                error = true;
                return false;
            }
        }

        /// <summary>
        /// State 85 has no goto transitions. It returns true and leaves the stack as it is.
        /// </summary>
        private bool gotof_85 (int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Reached through the goto on nonterminal 11 from gotof_81 or gotof_83. It performs a
        /// one-entry unit reduction from 11 to 10 with sa.Identity. Unlike states 80, 82 and 84 it
        /// has no shift cases at all: Kleene and Slash reduce here too.
        /// </summary>
        private bool state_85 (Token token, object val)
        {
            switch (token) {
            case Token.Break: 
            {
                // The lone entry of the handle holds the nonterminal-11 value stored by the goto.
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                // Popping exposes state_81 or state_83, or whichever state pushed this one, so
                // that its gotof receives the lifted value.
                pop_stack(1);
                // When the state below is state_81, gotof_81 maps 10 to state_82. After a Plus, an
                // 11 is therefore lifted to 10 and becomes the right operand of MakeAdd. Below
                // state_83 the same value goes to state_84 and MakeSub.
                return stack_top().gotof(10, result);
            }
            case Token.CParenthes: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Call: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Comma: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Continue: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Doller: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Equal: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Gt: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.GtEq: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Ident: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.If: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            // Kleene is reduced here, not shifted. On the path through state_81 or state_83, the
            // goto on 10 lands in state_82 or state_84, and those states shift Kleene to state_86.
            case Token.Kleene: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Lt: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.LtEq: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Minus: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.NotEqual: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.OBrace: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Plus: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Repeat: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            case Token.Semicolon: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            // Slash follows the same route as Kleene: reduce to 10 here, then state_82 or state_84
            // shifts it to state_88.
            case Token.Slash: 
            {
                System.Linq.Expressions.Expression argc_1 = (System.Linq.Expressions.Expression)get_arg(1, 0);
                System.Linq.Expressions.Expression result = sa.Identity(argc_1);
                pop_stack(1);
                return stack_top().gotof(10, result);
            }
            // Tokens outside the list, such as an operand-starting Integer directly after the
            // value, are reported through sa.syntax_error and set the error flag.
            default:
                sa.syntax_error();
                error = true;
                return false;
            }
        }

        /// <summary>
        /// Goto table for state 86, which is entered after a Kleene has been shifted. Nonterminal
        /// 11 moves to state_87 and nonterminal 3 to state_98. There is no entry for 10, so only
        /// those two indices are accepted as what follows the Kleene. Any other index returns false
        /// with the stack unchanged and error left untouched.
        /// </summary>
        private bool gotof_86 (int nonterminal_index, object v)
        {
            switch (nonterminal_index) {
            case 3: 
            {
                return push_stack(state_98, gotof_98, v);
            }
            case 11: 
            {
                return push_stack(state_87, gotof_87, v);
            }
            default:
                return false;
            }
        }
    }
    #endregion Parser
}
