/*
 * Implements part of a table-driven shift-reduce parser that builds LINQ expression trees from
 * script tokens. Each state_N method looks at one lookahead token and either shifts it, by pushing
 * a new stack entry that pairs the next state with its goto handler, or reduces, by reading
 * entries off the stack top, building an Expression through sa, popping those entries and handing
 * the result to the gotof of the entry now on top. States 86, 88 and 90 expect an operand; 87 and
 * 89 fold a three-entry product or quotient into nonterminal 10; 91 and 92 wrap a single number or
 * string literal as nonterminal 11. Every unmatched token calls sa.syntax_error and sets the
 * shared error field.
 */
using System;
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3
{
    partial class Parser
    {
        /// <summary>
        /// Runs while an operand is expected after an entry already on the stack. The seven cases
        /// below are exactly those of state_88 and state_90, so any change to one operand table
        /// must be copied to the other two.
        /// </summary>
        private bool state_86(Token token, object val)
        {
            // Every case is a shift: the token's value is stored with the state that will handle
            // the next token, and nothing is reduced here.
            switch (token)
            {
                case Token.Boolean:
                    // A shift returns false; only reductions return the result of a goto call.
                    push_stack(state_94, gotof_94, val);
                    return false;
                case Token.Doller:
                    // Doller moves to state_90, which again accepts Doller and another operand, so
                    // a chain of Doller tokens pushes one state_90 entry per token.
                    push_stack(state_90, gotof_90, val);
                    return false;
                case Token.Ident:
                    // Ident, Integer, Number and String each go to a separate state, so each kind
                    // of literal value can be turned into an Expression with its own type.
                    push_stack(state_99, gotof_99, val);
                    return false;
                case Token.Integer:
                    push_stack(state_93, gotof_93, val);
                    return false;
                case Token.Number:
                    push_stack(state_91, gotof_91, val);
                    return false;
                case Token.OParenthes:
                    // An opening parenthesis starts a nested operand in state_95 instead of a
                    // literal.
                    push_stack(state_95, gotof_95, val);
                    return false;
                case Token.String:
                    push_stack(state_92, gotof_92, val);
                    return false;
                // Tokens that cannot begin an operand, such as Semicolon or Plus, land here; the
                // stack is left as it is and only the error flag records the failure.
                default:
                    sa.syntax_error();
                    error = true;
                    return false;
            }
        }

        /// <summary>
        /// Goto handler for state_87; it ignores both arguments, pushes nothing and returns true.
        /// </summary>
        private bool gotof_87(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Reduces the three topmost entries to one Expression built by sa.MakeMul and reports it
        /// as nonterminal 10. The 21 cases differ only in their local names and all perform this
        /// same reduction, whatever the token. The token is not consumed here: val is unused, and
        /// the token stays pending for the state reached after the goto.
        /// </summary>
        private bool state_87(Token token, object val)
        {
            switch (token)
            {
                // Example: with entries holding a, the entry between them and b on top, a Break
                // lookahead gives MakeMul(a, b), leaves three fewer entries and passes the product
                // up as nonterminal 10.
                case Token.Break:
                    // Index 0 is the deepest of the three entries and index 2 the topmost. Index
                    // 1, the entry between the operands, is never read. A value that is not an
                    // Expression makes the cast throw InvalidCastException.
                    Expression r21_0 = (Expression)get_arg(3, 0); Expression r21_1 = (Expression)get_arg(3, 2);
                    Expression r21 = sa.MakeMul(r21_0, r21_1);
                    // Popping must come after both get_arg calls, because the reads are relative
                    // to the current top; popping first would read the entries beneath the
                    // product.
                    pop_stack(3);
                    // The entry exposed after the pop decides, through its own gotof, where
                    // nonterminal 10 leads; this method does not choose the next state.
                    return stack_top().gotof(10, r21);
                case Token.CParenthes:
                    Expression r30_0 = (Expression)get_arg(3, 0); Expression r30_1 = (Expression)get_arg(3, 2);
                    Expression r30 = sa.MakeMul(r30_0, r30_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r30);
                case Token.Call:
                    Expression r31_0 = (Expression)get_arg(3, 0); Expression r31_1 = (Expression)get_arg(3, 2);
                    Expression r31 = sa.MakeMul(r31_0, r31_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r31);
                case Token.Comma:
                    Expression r35_0 = (Expression)get_arg(3, 0); Expression r35_1 = (Expression)get_arg(3, 2);
                    Expression r35 = sa.MakeMul(r35_0, r35_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r35);
                case Token.Continue:
                    Expression r37_0 = (Expression)get_arg(3, 0); Expression r37_1 = (Expression)get_arg(3, 2);
                    Expression r37 = sa.MakeMul(r37_0, r37_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r37);
                case Token.Doller:
                    Expression r40_0 = (Expression)get_arg(3, 0); Expression r40_1 = (Expression)get_arg(3, 2);
                    Expression r40 = sa.MakeMul(r40_0, r40_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r40);
                case Token.Equal:
                    Expression r42_0 = (Expression)get_arg(3, 0); Expression r42_1 = (Expression)get_arg(3, 2);
                    Expression r42 = sa.MakeMul(r42_0, r42_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r42);
                case Token.Gt:
                    Expression r43_0 = (Expression)get_arg(3, 0); Expression r43_1 = (Expression)get_arg(3, 2);
                    Expression r43 = sa.MakeMul(r43_0, r43_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r43);
                case Token.GtEq:
                    Expression r44_0 = (Expression)get_arg(3, 0); Expression r44_1 = (Expression)get_arg(3, 2);
                    Expression r44 = sa.MakeMul(r44_0, r44_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r44);
                case Token.Ident:
                    Expression r47_0 = (Expression)get_arg(3, 0); Expression r47_1 = (Expression)get_arg(3, 2);
                    Expression r47 = sa.MakeMul(r47_0, r47_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r47);
                case Token.If:
                    Expression r49_0 = (Expression)get_arg(3, 0); Expression r49_1 = (Expression)get_arg(3, 2);
                    Expression r49 = sa.MakeMul(r49_0, r49_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r49);
                // Reducing on Kleene makes products group to the left: in a Kleene b Kleene c, the
                // first pair becomes one Expression before the second Kleene is handled, giving
                // MakeMul(MakeMul(a, b), c).
                case Token.Kleene:
                    Expression r51_0 = (Expression)get_arg(3, 0); Expression r51_1 = (Expression)get_arg(3, 2);
                    Expression r51 = sa.MakeMul(r51_0, r51_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r51);
                case Token.Lt:
                    Expression r53_0 = (Expression)get_arg(3, 0); Expression r53_1 = (Expression)get_arg(3, 2);
                    Expression r53 = sa.MakeMul(r53_0, r53_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r53);
                case Token.LtEq:
                    Expression r54_0 = (Expression)get_arg(3, 0); Expression r54_1 = (Expression)get_arg(3, 2);
                    Expression r54 = sa.MakeMul(r54_0, r54_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r54);
                case Token.Minus:
                    Expression r55_0 = (Expression)get_arg(3, 0); Expression r55_1 = (Expression)get_arg(3, 2);
                    Expression r55 = sa.MakeMul(r55_0, r55_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r55);
                case Token.NotEqual:
                    Expression r56_0 = (Expression)get_arg(3, 0); Expression r56_1 = (Expression)get_arg(3, 2);
                    Expression r56 = sa.MakeMul(r56_0, r56_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r56);
                case Token.OBrace:
                    Expression r57_0 = (Expression)get_arg(3, 0); Expression r57_1 = (Expression)get_arg(3, 2);
                    Expression r57 = sa.MakeMul(r57_0, r57_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r57);
                case Token.Plus:
                    Expression r59_0 = (Expression)get_arg(3, 0); Expression r59_1 = (Expression)get_arg(3, 2);
                    Expression r59 = sa.MakeMul(r59_0, r59_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r59);
                case Token.Repeat:
                    Expression r63_0 = (Expression)get_arg(3, 0); Expression r63_1 = (Expression)get_arg(3, 2);
                    Expression r63 = sa.MakeMul(r63_0, r63_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r63);
                case Token.Semicolon:
                    Expression r71_0 = (Expression)get_arg(3, 0); Expression r71_1 = (Expression)get_arg(3, 2);
                    Expression r71 = sa.MakeMul(r71_0, r71_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r71);
                // Slash is handled the same way, so in a Kleene b Slash c the product a Kleene b
                // is built first and later becomes the left operand of MakeDiv.
                case Token.Slash:
                    Expression r74_0 = (Expression)get_arg(3, 0); Expression r74_1 = (Expression)get_arg(3, 2);
                    Expression r74 = sa.MakeMul(r74_0, r74_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r74);
                // And, Or, CBracket and OParenthes, which states 91 and 92 do accept, are not
                // among the cases here and fall through to this syntax error, along with any other
                // token not listed.
                default:
                    sa.syntax_error();
                    error = true;
                    return false;
            }
        }

        /// <summary>
        /// Goto handler for the entry pushed by state_88. It sends an operand finished as
        /// nonterminal 11 to state_89 for the division reduction and nonterminal 3 to state_98.
        /// </summary>
        private bool gotof_88(int nonterminal_index, object v)
        {
            switch (nonterminal_index)
            {
                case 3:
                    // Returns whatever push_stack reports, so the caller sees the outcome of the
                    // push itself.
                    return push_stack(state_98, gotof_98, v);
                case 11:
                    // Reaching state_89 puts a three-entry pattern on top, and the following token
                    // then triggers the MakeDiv reduction.
                    return push_stack(state_89, gotof_89, v);
            }
            // Any other nonterminal index has no transition from this state; false is returned and
            // nothing is pushed.
            return false;
        }

        /// <summary>
        /// Same operand table as state_86 and state_90; the states differ only in their goto
        /// handlers, which is why gotof_88 sends a finished operand to state_89.
        /// </summary>
        private bool state_88(Token token, object val)
        {
            switch (token)
            {
                case Token.Boolean:
                    push_stack(state_94, gotof_94, val);
                    return false;
                case Token.Doller:
                    push_stack(state_90, gotof_90, val);
                    return false;
                case Token.Ident:
                    push_stack(state_99, gotof_99, val);
                    return false;
                case Token.Integer:
                    push_stack(state_93, gotof_93, val);
                    return false;
                case Token.Number:
                    push_stack(state_91, gotof_91, val);
                    return false;
                case Token.OParenthes:
                    push_stack(state_95, gotof_95, val);
                    return false;
                case Token.String:
                    push_stack(state_92, gotof_92, val);
                    return false;
                // As in state_86, a token that cannot begin an operand only raises the syntax
                // error and sets the flag.
                default:
                    sa.syntax_error();
                    error = true;
                    return false;
            }
        }

        /// <summary>
        /// Goto handler for state_89; it ignores its arguments, pushes nothing and returns true.
        /// </summary>
        private bool gotof_89(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Mirrors state_87 on the same 21 lookahead tokens but builds the node with sa.MakeDiv.
        /// Every case is the same three-entry reduction to nonterminal 10.
        /// </summary>
        private bool state_89(Token token, object val)
        {
            switch (token)
            {
                // Example: entries a, the middle entry and b, followed by Break, give MakeDiv(a,
                // b), which replaces all three entries as a single nonterminal 10 value.
                case Token.Break:
                    // The deepest entry is passed first and the topmost second, so argument order
                    // follows source order; swapping the get_arg indices would reverse the
                    // division.
                    Expression r20_0 = (Expression)get_arg(3, 0); Expression r20_1 = (Expression)get_arg(3, 2);
                    Expression r20 = sa.MakeDiv(r20_0, r20_1);
                    // All three entries are popped only after both operands have been read, for
                    // the same reason as in state_87.
                    pop_stack(3);
                    // Division produces the same nonterminal 10 as multiplication, so the state
                    // below continues the same way after either reduction.
                    return stack_top().gotof(10, r20);
                case Token.CParenthes:
                    Expression r29_0 = (Expression)get_arg(3, 0); Expression r29_1 = (Expression)get_arg(3, 2);
                    Expression r29 = sa.MakeDiv(r29_0, r29_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r29);
                case Token.Call:
                    Expression r32_0 = (Expression)get_arg(3, 0); Expression r32_1 = (Expression)get_arg(3, 2);
                    Expression r32 = sa.MakeDiv(r32_0, r32_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r32);
                case Token.Comma:
                    Expression r34_0 = (Expression)get_arg(3, 0); Expression r34_1 = (Expression)get_arg(3, 2);
                    Expression r34 = sa.MakeDiv(r34_0, r34_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r34);
                case Token.Continue:
                    Expression r38_0 = (Expression)get_arg(3, 0); Expression r38_1 = (Expression)get_arg(3, 2);
                    Expression r38 = sa.MakeDiv(r38_0, r38_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r38);
                case Token.Doller:
                    Expression r39_0 = (Expression)get_arg(3, 0); Expression r39_1 = (Expression)get_arg(3, 2);
                    Expression r39 = sa.MakeDiv(r39_0, r39_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r39);
                case Token.Equal:
                    Expression r41_0 = (Expression)get_arg(3, 0); Expression r41_1 = (Expression)get_arg(3, 2);
                    Expression r41 = sa.MakeDiv(r41_0, r41_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r41);
                case Token.Gt:
                    Expression r45_0 = (Expression)get_arg(3, 0); Expression r45_1 = (Expression)get_arg(3, 2);
                    Expression r45 = sa.MakeDiv(r45_0, r45_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r45);
                case Token.GtEq:
                    Expression r46_0 = (Expression)get_arg(3, 0); Expression r46_1 = (Expression)get_arg(3, 2);
                    Expression r46 = sa.MakeDiv(r46_0, r46_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r46);
                case Token.Ident:
                    Expression r48_0 = (Expression)get_arg(3, 0); Expression r48_1 = (Expression)get_arg(3, 2);
                    Expression r48 = sa.MakeDiv(r48_0, r48_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r48);
                case Token.If:
                    Expression r50_0 = (Expression)get_arg(3, 0); Expression r50_1 = (Expression)get_arg(3, 2);
                    Expression r50 = sa.MakeDiv(r50_0, r50_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r50);
                // Reducing here on Kleene makes a Slash b Kleene c become MakeMul(MakeDiv(a, b),
                // c) rather than dividing by the product.
                case Token.Kleene:
                    Expression r52_0 = (Expression)get_arg(3, 0); Expression r52_1 = (Expression)get_arg(3, 2);
                    Expression r52 = sa.MakeDiv(r52_0, r52_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r52);
                case Token.Lt:
                    Expression r58_0 = (Expression)get_arg(3, 0); Expression r58_1 = (Expression)get_arg(3, 2);
                    Expression r58 = sa.MakeDiv(r58_0, r58_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r58);
                case Token.LtEq:
                    Expression r60_0 = (Expression)get_arg(3, 0); Expression r60_1 = (Expression)get_arg(3, 2);
                    Expression r60 = sa.MakeDiv(r60_0, r60_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r60);
                case Token.Minus:
                    Expression r61_0 = (Expression)get_arg(3, 0); Expression r61_1 = (Expression)get_arg(3, 2);
                    Expression r61 = sa.MakeDiv(r61_0, r61_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r61);
                case Token.NotEqual:
                    Expression r62_0 = (Expression)get_arg(3, 0); Expression r62_1 = (Expression)get_arg(3, 2);
                    Expression r62 = sa.MakeDiv(r62_0, r62_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r62);
                case Token.OBrace:
                    Expression r64_0 = (Expression)get_arg(3, 0); Expression r64_1 = (Expression)get_arg(3, 2);
                    Expression r64 = sa.MakeDiv(r64_0, r64_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r64);
                case Token.Plus:
                    Expression r65_0 = (Expression)get_arg(3, 0); Expression r65_1 = (Expression)get_arg(3, 2);
                    Expression r65 = sa.MakeDiv(r65_0, r65_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r65);
                case Token.Repeat:
                    Expression r66_0 = (Expression)get_arg(3, 0); Expression r66_1 = (Expression)get_arg(3, 2);
                    Expression r66 = sa.MakeDiv(r66_0, r66_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r66);
                case Token.Semicolon:
                    Expression r72_0 = (Expression)get_arg(3, 0); Expression r72_1 = (Expression)get_arg(3, 2);
                    Expression r72 = sa.MakeDiv(r72_0, r72_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r72);
                // A second Slash reduces as well, so a Slash b Slash c becomes MakeDiv(MakeDiv(a,
                // b), c).
                case Token.Slash:
                    Expression r73_0 = (Expression)get_arg(3, 0); Expression r73_1 = (Expression)get_arg(3, 2);
                    Expression r73 = sa.MakeDiv(r73_0, r73_1);
                    pop_stack(3);
                    return stack_top().gotof(10, r73);
                // As in state_87, And, Or, CBracket, OParenthes and any other unlisted token end
                // here with a syntax error.
                default:
                    sa.syntax_error();
                    error = true;
                    return false;
            }
        }

        /// <summary>
        /// Goto handler for the entry pushed on Doller. Nonterminal 3 goes to state_98, like the
        /// other operand states, but a finished nonterminal 11 goes to state_100 rather than to a
        /// division state.
        /// </summary>
        private bool gotof_90(int nonterminal_index, object v)
        {
            switch (nonterminal_index)
            {
                case 3:
                    return push_stack(state_98, gotof_98, v);
                case 11:
                    // This is the only difference from gotof_88; the Doller entry and its operand
                    // are later reduced by state_100's rules.
                    return push_stack(state_100, gotof_100, v);
            }
            // Other nonterminal indices have no transition and return false without pushing.
            return false;
        }

        /// <summary>
        /// Same operand table as state_86 and state_88, reached after a Doller token has been
        /// shifted.
        /// </summary>
        private bool state_90(Token token, object val)
        {
            switch (token)
            {
                case Token.Boolean:
                    push_stack(state_94, gotof_94, val);
                    return false;
                case Token.Doller:
                    // The self-transition lets Doller tokens nest: for Doller Doller x, two
                    // state_90 entries are pushed before x, and each is completed through its own
                    // gotof_90.
                    push_stack(state_90, gotof_90, val);
                    return false;
                case Token.Ident:
                    push_stack(state_99, gotof_99, val);
                    return false;
                case Token.Integer:
                    push_stack(state_93, gotof_93, val);
                    return false;
                case Token.Number:
                    push_stack(state_91, gotof_91, val);
                    return false;
                case Token.OParenthes:
                    push_stack(state_95, gotof_95, val);
                    return false;
                case Token.String:
                    push_stack(state_92, gotof_92, val);
                    return false;
                // A Doller followed by a token that cannot begin an operand raises the syntax
                // error here.
                default:
                    sa.syntax_error();
                    error = true;
                    return false;
            }
        }

        /// <summary>
        /// Goto handler for state_91, which only reduces; it ignores its arguments, pushes nothing
        /// and returns true.
        /// </summary>
        private bool gotof_91(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Handles a shifted Number token by wrapping its value through sa.Identity and reporting
        /// it as nonterminal 11. All 25 cases do the same one-entry reduction whatever the token;
        /// only the local names differ.
        /// </summary>
        private bool state_91(Token token, object val)
        {
            switch (token)
            {
                // Example: for the Number value 2.5 followed by And, the entry is read as 2.5,
                // passed to sa.Identity, popped, and the resulting Expression goes up as
                // nonterminal 11.
                case Token.And:
                    // An unboxing cast: the stored value must be a boxed double. A boxed int or
                    // any other type throws InvalidCastException, even though the value would
                    // convert.
                    double r0_0 = (double)get_arg(1, 0);
                    // Identity is called with the value's static type double, so the overload or
                    // conversion used is the one for double.
                    Expression r0 = sa.Identity(r0_0);
                    // Exactly one entry, the literal itself, is removed before the goto, so the
                    // entry below decides the next state.
                    pop_stack(1);
                    // Nonterminal 11 is what gotof_88 and gotof_90 look for, so a number after
                    // Slash leads to state_89 and a number after Doller leads to state_100.
                    return stack_top().gotof(11, r0);
                case Token.Break:
                    double r19_0 = (double)get_arg(1, 0);
                    Expression r19 = sa.Identity(r19_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r19);
                case Token.CBracket:
                    double r23_0 = (double)get_arg(1, 0);
                    Expression r23 = sa.Identity(r23_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r23);
                case Token.CParenthes:
                    double r28_0 = (double)get_arg(1, 0);
                    Expression r28 = sa.Identity(r28_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r28);
                case Token.Call:
                    double r33_0 = (double)get_arg(1, 0);
                    Expression r33 = sa.Identity(r33_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r33);
                case Token.Comma:
                    double r36_0 = (double)get_arg(1, 0);
                    Expression r36 = sa.Identity(r36_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r36);
                case Token.Continue:
                    double r22_0 = (double)get_arg(1, 0);
                    Expression r22 = sa.Identity(r22_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r22);
                case Token.Doller:
                    double r24_0 = (double)get_arg(1, 0);
                    Expression r24 = sa.Identity(r24_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r24);
                case Token.Equal:
                    double r27_0 = (double)get_arg(1, 0);
                    Expression r27 = sa.Identity(r27_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r27);
                case Token.Gt:
                    double r12_0 = (double)get_arg(1, 0);
                    Expression r12 = sa.Identity(r12_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r12);
                case Token.GtEq:
                    double r11_0 = (double)get_arg(1, 0);
                    Expression r11 = sa.Identity(r11_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r11);
                case Token.Ident:
                    double r6_0 = (double)get_arg(1, 0);
                    Expression r6 = sa.Identity(r6_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r6);
                case Token.If:
                    double r8_0 = (double)get_arg(1, 0);
                    Expression r8 = sa.Identity(r8_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r8);
                case Token.Kleene:
                    double r13_0 = (double)get_arg(1, 0);
                    Expression r13 = sa.Identity(r13_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r13);
                case Token.Lt:
                    double r2_0 = (double)get_arg(1, 0);
                    Expression r2 = sa.Identity(r2_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r2);
                case Token.LtEq:
                    double r16_0 = (double)get_arg(1, 0);
                    Expression r16 = sa.Identity(r16_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r16);
                case Token.Minus:
                    double r18_0 = (double)get_arg(1, 0);
                    Expression r18 = sa.Identity(r18_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r18);
                case Token.NotEqual:
                    double r3_0 = (double)get_arg(1, 0);
                    Expression r3 = sa.Identity(r3_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r3);
                case Token.OBrace:
                    double r5_0 = (double)get_arg(1, 0);
                    Expression r5 = sa.Identity(r5_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r5);
                // The literal is reduced even when an opening parenthesis follows; whether that is
                // valid is left to the state reached through the goto.
                case Token.OParenthes:
                    double r4_0 = (double)get_arg(1, 0);
                    Expression r4 = sa.Identity(r4_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r4);
                case Token.Or:
                    double r17_0 = (double)get_arg(1, 0);
                    Expression r17 = sa.Identity(r17_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r17);
                case Token.Plus:
                    double r9_0 = (double)get_arg(1, 0);
                    Expression r9 = sa.Identity(r9_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r9);
                case Token.Repeat:
                    double r10_0 = (double)get_arg(1, 0);
                    Expression r10 = sa.Identity(r10_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r10);
                case Token.Semicolon:
                    double r1_0 = (double)get_arg(1, 0);
                    Expression r1 = sa.Identity(r1_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r1);
                case Token.Slash:
                    double r7_0 = (double)get_arg(1, 0);
                    Expression r7 = sa.Identity(r7_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r7);
                // Any token outside these 25 after a Number is a syntax error; the literal stays
                // on the stack unreduced.
                default:
                    sa.syntax_error();
                    error = true;
                    return false;
            }
        }

        /// <summary>
        /// Goto handler for state_92; it ignores its arguments, pushes nothing and returns true.
        /// </summary>
        private bool gotof_92(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Handles a shifted String token the same way as state_91, on the same 25 lookahead
        /// tokens, except that the stored value is read as a string before sa.Identity wraps it as
        /// nonterminal 11.
        /// </summary>
        private bool state_92(Token token, object val)
        {
            switch (token)
            {
                // Example: the value "ab" followed by And is read, wrapped by sa.Identity, popped
                // and sent to the entry below as nonterminal 11.
                case Token.And:
                    // A reference cast: a null entry passes through as null, while a value of any
                    // other type throws InvalidCastException.
                    string r26_0 = (string)get_arg(1, 0);
                    // Identity is called with the static type string here, whereas state_91 calls
                    // it with a double.
                    Expression r26 = sa.Identity(r26_0);
                    // One entry is popped, matching the single String token that was shifted.
                    pop_stack(1);
                    return stack_top().gotof(11, r26);
                case Token.Break:
                    string r25_0 = (string)get_arg(1, 0);
                    Expression r25 = sa.Identity(r25_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r25);
                case Token.CBracket:
                    string r14_0 = (string)get_arg(1, 0);
                    Expression r14 = sa.Identity(r14_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r14);
                case Token.CParenthes:
                    string r15_0 = (string)get_arg(1, 0);
                    Expression r15 = sa.Identity(r15_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r15);
                case Token.Call:
                    string r2_0 = (string)get_arg(1, 0);
                    Expression r2 = sa.Identity(r2_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r2);
                case Token.Comma:
                    string r3_0 = (string)get_arg(1, 0);
                    Expression r3 = sa.Identity(r3_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r3);
                case Token.Continue:
                    string r16_0 = (string)get_arg(1, 0);
                    Expression r16 = sa.Identity(r16_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r16);
                case Token.Doller:
                    string r12_0 = (string)get_arg(1, 0);
                    Expression r12 = sa.Identity(r12_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r12);
                case Token.Equal:
                    string r17_0 = (string)get_arg(1, 0);
                    Expression r17 = sa.Identity(r17_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r17);
                case Token.Gt:
                    string r5_0 = (string)get_arg(1, 0);
                    Expression r5 = sa.Identity(r5_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r5);
                case Token.GtEq:
                    string r4_0 = (string)get_arg(1, 0);
                    Expression r4 = sa.Identity(r4_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r4);
                case Token.Ident:
                    string r7_0 = (string)get_arg(1, 0);
                    Expression r7 = sa.Identity(r7_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r7);
                case Token.If:
                    string r10_0 = (string)get_arg(1, 0);
                    Expression r10 = sa.Identity(r10_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r10);
                case Token.Kleene:
                    string r6_0 = (string)get_arg(1, 0);
                    Expression r6 = sa.Identity(r6_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r6);
                case Token.Lt:
                    string r13_0 = (string)get_arg(1, 0);
                    Expression r13 = sa.Identity(r13_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r13);
                case Token.LtEq:
                    string r18_0 = (string)get_arg(1, 0);
                    Expression r18 = sa.Identity(r18_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r18);
                case Token.Minus:
                    string r19_0 = (string)get_arg(1, 0);
                    Expression r19 = sa.Identity(r19_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r19);
                case Token.NotEqual:
                    string r9_0 = (string)get_arg(1, 0);
                    Expression r9 = sa.Identity(r9_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r9);
                case Token.OBrace:
                    string r8_0 = (string)get_arg(1, 0);
                    Expression r8 = sa.Identity(r8_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r8);
                case Token.OParenthes:
                    string r22_0 = (string)get_arg(1, 0);
                    Expression r22 = sa.Identity(r22_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r22);
                case Token.Or:
                    string r23_0 = (string)get_arg(1, 0);
                    Expression r23 = sa.Identity(r23_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r23);
                case Token.Plus:
                    string r11_0 = (string)get_arg(1, 0);
                    Expression r11 = sa.Identity(r11_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r11);
                case Token.Repeat:
                    string r24_0 = (string)get_arg(1, 0);
                    Expression r24 = sa.Identity(r24_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r24);
                case Token.Semicolon:
                    string r20_0 = (string)get_arg(1, 0);
                    Expression r20 = sa.Identity(r20_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r20);
                case Token.Slash:
                    string r21_0 = (string)get_arg(1, 0);
                    Expression r21 = sa.Identity(r21_0);
                    pop_stack(1);
                    return stack_top().gotof(11, r21);
                // An unlisted token after a String raises the syntax error and sets the shared
                // error flag.
                default:
                    sa.syntax_error();
                    error = true;
                    return false;
            }
        }

        /// <summary>
        /// Goto handler for the state reached when state_86, state_88 or state_90 shifts an
        /// Integer. It ignores both arguments, pushes nothing and returns true.
        /// </summary>
        private bool gotof_93(int nonterminal_index, object v)
        {
            return true;
        }
    }
}
