/*
 * Implements part of a table-driven shift-reduce parser: each state_N method handles the current
 * lookahead token and each paired gotof_N method handles the result of a reduction. A shift pushes
 * a frame holding the next state's token handler, its goto handler and the token value, and then
 * returns false. A reduction reads values out of the topmost frames with get_arg, builds a node
 * through the sa object, pops those frames, and passes the node to the goto handler of the newly
 * exposed top frame. Any token a state does not list calls sa.syntax_error, sets the shared error
 * flag and returns false.
 */
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3 {
    using System;
    internal partial class Parser {

        // state 39
        private bool state_39(Token token, object val) {
            // Each case gets its own set of locals, so the twelve reduction cases are exact copies
            // of one another; a change to the reduction has to be repeated in every case to keep
            // them in step.
            Expression expression; StatementList statm_list; Statement statement;
            Expression expression1; StatementList statm_list1; Statement statement1;
            Expression expression2; StatementList statm_list2; Statement statement2;
            Expression expression3; StatementList statm_list3; Statement statement3;
            Expression expression4; StatementList statm_list4; Statement statement4;
            Expression expression5; StatementList statm_list5; Statement statement5;
            Expression expression6; StatementList statm_list6; Statement statement6;
            Expression expression7; StatementList statm_list7; Statement statement7;
            Expression expression8; StatementList statm_list8; Statement statement8;
            Expression expression9; StatementList statm_list9; Statement statement9;
            Expression expression10; StatementList statm_list10; Statement statement10;
            Expression expression11; StatementList statm_list11; Statement statement11;
            // This state only reduces. The same action runs for twelve lookahead tokens: eof,
            // Break, CBrace, Call, Continue, Doller, Else, Ident, If, OBracket, Repeat and
            // Semicolon. Any other token goes to the default error branch.
            switch (token) {
            case Token.eof:
            // The reduction spans the top four frames and reads only positions 1 and 2, an
            // Expression and then a StatementList. The values at positions 0 and 3 are popped
            // without being read. If a frame holds some other reference type, these casts throw
            // InvalidCastException.
            expression = (Expression)get_arg(4, 1); statm_list = (StatementList)get_arg(4, 2);
            // This is the two-argument MakeRepeat overload. The nine-frame reduction in state 46
            // uses a four-argument overload that also takes an LValue.
            statement = sa.MakeRepeat(expression, statm_list);
            // The arguments must be read before this pop. The goto is then taken on stack_top()
            // after it, so the frame that receives the S value is the one exposed by removing the
            // four reduced frames.
            pop_stack(4);
            // The goto handler of the exposed frame pushes the next state. Its return value
            // becomes this method's return value.
            return stack_top().gotof((int)NonTerm.S, statement);
            case Token.Break:
            expression1 = (Expression)get_arg(4, 1); statm_list1 = (StatementList)get_arg(4, 2);
            statement1 = sa.MakeRepeat(expression1, statm_list1);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement1);
            case Token.CBrace:
            expression2 = (Expression)get_arg(4, 1); statm_list2 = (StatementList)get_arg(4, 2);
            statement2 = sa.MakeRepeat(expression2, statm_list2);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement2);
            case Token.Call:
            expression3 = (Expression)get_arg(4, 1); statm_list3 = (StatementList)get_arg(4, 2);
            statement3 = sa.MakeRepeat(expression3, statm_list3);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement3);
            case Token.Continue:
            expression4 = (Expression)get_arg(4, 1); statm_list4 = (StatementList)get_arg(4, 2);
            statement4 = sa.MakeRepeat(expression4, statm_list4);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement4);
            case Token.Doller:
            expression5 = (Expression)get_arg(4, 1); statm_list5 = (StatementList)get_arg(4, 2);
            statement5 = sa.MakeRepeat(expression5, statm_list5);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement5);
            case Token.Else:
            expression6 = (Expression)get_arg(4, 1); statm_list6 = (StatementList)get_arg(4, 2);
            statement6 = sa.MakeRepeat(expression6, statm_list6);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement6);
            case Token.Ident:
            expression7 = (Expression)get_arg(4, 1); statm_list7 = (StatementList)get_arg(4, 2);
            statement7 = sa.MakeRepeat(expression7, statm_list7);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement7);
            case Token.If:
            expression8 = (Expression)get_arg(4, 1); statm_list8 = (StatementList)get_arg(4, 2);
            statement8 = sa.MakeRepeat(expression8, statm_list8);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement8);
            case Token.OBracket:
            expression9 = (Expression)get_arg(4, 1); statm_list9 = (StatementList)get_arg(4, 2);
            statement9 = sa.MakeRepeat(expression9, statm_list9);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement9);
            case Token.Repeat:
            expression10 = (Expression)get_arg(4, 1); statm_list10 = (StatementList)get_arg(4, 2);
            statement10 = sa.MakeRepeat(expression10, statm_list10);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement10);
            case Token.Semicolon:
            expression11 = (Expression)get_arg(4, 1); statm_list11 = (StatementList)get_arg(4, 2);
            statement11 = sa.MakeRepeat(expression11, statm_list11);
            pop_stack(4);
            return stack_top().gotof((int)NonTerm.S, statement11);
            default:
// This is the shared error path. Every state in this set ends with the same three steps, so
// callers see false together with error set to true.
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 40
        private bool gotof_40(int nonterminal_index, object v) {
            // The switch has no cases, so no nonterminal is ever accepted here. Any index falls
            // straight through to return true without pushing a frame.
            switch (nonterminal_index) {
            }
            // Returning true without a push differs from the populated goto handlers such as
            // gotof_41, whose default returns false.
            return true;
        }
        // state 40
        private bool state_40(Token token, object val) {
            // There are eighteen reduction cases, each with its own locals, and all of them do the
            // same one-frame reduction.
            LValue lvalue; Expression expression;
            LValue lvalue1; Expression expression1;
            LValue lvalue2; Expression expression2;
            LValue lvalue3; Expression expression3;
            LValue lvalue4; Expression expression4;
            LValue lvalue5; Expression expression5;
            LValue lvalue6; Expression expression6;
            LValue lvalue7; Expression expression7;
            LValue lvalue8; Expression expression8;
            LValue lvalue9; Expression expression9;
            LValue lvalue10; Expression expression10;
            LValue lvalue11; Expression expression11;
            LValue lvalue12; Expression expression12;
            LValue lvalue13; Expression expression13;
            LValue lvalue14; Expression expression14;
            LValue lvalue15; Expression expression15;
            LValue lvalue16; Expression expression16;
            LValue lvalue17; Expression expression17;
            // This state mixes actions. And, Or and OParenthes shift. Eighteen other tokens reduce
            // the single top frame, and everything else is an error.
            switch (token) {
            // Shifting And keeps the LValue on the stack unreduced. State 61 then receives the
            // operator token's value.
            case Token.And:
	// move 61
push_stack(new state_type(state_61), new gotof_type(gotof_61), val);
	return false;
            case Token.Break:
            // This is a one-frame reduction: position 0 of the top frame is cast to LValue and
            // turned into an Expression by sa.LValueToRValue.
            lvalue = (LValue)get_arg(1, 0); expression = sa.LValueToRValue(lvalue);
            pop_stack(1);
            // The converted value goes to the exposed frame's goto handler as nonterminal T, not
            // as S, so this reduction produces an operand rather than a statement.
            return stack_top().gotof((int)NonTerm.T, expression);
            case Token.Call:
            lvalue1 = (LValue)get_arg(1, 0); expression1 = sa.LValueToRValue(lvalue1);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression1);
            case Token.Continue:
            lvalue2 = (LValue)get_arg(1, 0); expression2 = sa.LValueToRValue(lvalue2);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression2);
            case Token.Doller:
            lvalue3 = (LValue)get_arg(1, 0); expression3 = sa.LValueToRValue(lvalue3);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression3);
            // Comparison tokens such as Equal, Gt, GtEq, Lt, LtEq and NotEqual reduce here in the
            // same way as the arithmetic ones. The conversion to an rvalue therefore happens
            // before any operator is shifted.
            case Token.Equal:
            lvalue4 = (LValue)get_arg(1, 0); expression4 = sa.LValueToRValue(lvalue4);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression4);
            case Token.Gt:
            lvalue5 = (LValue)get_arg(1, 0); expression5 = sa.LValueToRValue(lvalue5);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression5);
            case Token.GtEq:
            lvalue6 = (LValue)get_arg(1, 0); expression6 = sa.LValueToRValue(lvalue6);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression6);
            case Token.Ident:
            lvalue7 = (LValue)get_arg(1, 0); expression7 = sa.LValueToRValue(lvalue7);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression7);
            case Token.If:
            lvalue8 = (LValue)get_arg(1, 0); expression8 = sa.LValueToRValue(lvalue8);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression8);
            case Token.Kleene:
            lvalue9 = (LValue)get_arg(1, 0); expression9 = sa.LValueToRValue(lvalue9);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression9);
            case Token.Lt:
            lvalue10 = (LValue)get_arg(1, 0); expression10 = sa.LValueToRValue(lvalue10);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression10);
            case Token.LtEq:
            lvalue11 = (LValue)get_arg(1, 0); expression11 = sa.LValueToRValue(lvalue11);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression11);
            case Token.Minus:
            lvalue12 = (LValue)get_arg(1, 0); expression12 = sa.LValueToRValue(lvalue12);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression12);
            case Token.NotEqual:
            lvalue13 = (LValue)get_arg(1, 0); expression13 = sa.LValueToRValue(lvalue13);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression13);
            case Token.OBrace:
            lvalue14 = (LValue)get_arg(1, 0); expression14 = sa.LValueToRValue(lvalue14);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression14);
            // OParenthes starts the fixed sequence 41, then an expression goto to 42, then Comma
            // to 43, then an expression goto to 44, then CParenthes to 18.
            case Token.OParenthes:
	// move 41
push_stack(new state_type(state_41), new gotof_type(gotof_41), val);
	return false;
            // Or shifts like And but to state 63. Neither of these two shifts converts the LValue
            // first.
            case Token.Or:
	// move 63
push_stack(new state_type(state_63), new gotof_type(gotof_63), val);
	return false;
            case Token.Plus:
            lvalue15 = (LValue)get_arg(1, 0); expression15 = sa.LValueToRValue(lvalue15);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression15);
            case Token.Repeat:
            lvalue16 = (LValue)get_arg(1, 0); expression16 = sa.LValueToRValue(lvalue16);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression16);
            case Token.Slash:
            lvalue17 = (LValue)get_arg(1, 0); expression17 = sa.LValueToRValue(lvalue17);
            pop_stack(1);
            return stack_top().gotof((int)NonTerm.T, expression17);
            // Eof, Semicolon, CBrace and Else are not among this state's cases, so any of them
            // arriving right after the LValue reaches this error branch.
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 41
        private bool gotof_41(int nonterminal_index, object v) {
            // Routes a reduced nonterminal to the state that follows it inside the parenthesised
            // sequence begun in state 40. Six nonterminals are accepted.
            switch (nonterminal_index) {
            // Here a completed expression leads to state 42, which expects a Comma. gotof_43 maps
            // expression to 44 instead, and that is the only difference between the two tables.
            case (int)NonTerm.expression:
	return push_stack(new state_type(state_42), new gotof_type(gotof_42), v);
            case (int)NonTerm.function_call:
	return push_stack(new state_type(state_59), new gotof_type(gotof_59), v);
            case (int)NonTerm.L:
	return push_stack(new state_type(state_67), new gotof_type(gotof_67), v);
            case (int)NonTerm.term:
	return push_stack(new state_type(state_80), new gotof_type(gotof_80), v);
            case (int)NonTerm.T:
	return push_stack(new state_type(state_85), new gotof_type(gotof_85), v);
            case (int)NonTerm.term_call:
	return push_stack(new state_type(state_60), new gotof_type(gotof_60), v);
            // An unlisted nonterminal pushes nothing and returns false. This is unlike the empty
            // goto handlers, which return true.
            default:
	return false;
            }
        }
        // state 41
        private bool state_41(Token token, object val) {
            // Accepts only tokens that can start an operand: Boolean, Doller, Ident, Integer, Not,
            // Number, OParenthes and String. Each one shifts to a fixed state, and state 43 has
            // the identical table.
            switch (token) {
            case Token.Boolean:
	// move 94
push_stack(new state_type(state_94), new gotof_type(gotof_94), val);
	return false;
            case Token.Doller:
	// move 90
push_stack(new state_type(state_90), new gotof_type(gotof_90), val);
	return false;
            case Token.Ident:
	// move 99
push_stack(new state_type(state_99), new gotof_type(gotof_99), val);
	return false;
            case Token.Integer:
	// move 93
push_stack(new state_type(state_93), new gotof_type(gotof_93), val);
	return false;
            // Not shifts to state 65, which is also reachable from other states. Its frame
            // therefore comes back through gotof_41 only after a later reduction.
            case Token.Not:
	// move 65
push_stack(new state_type(state_65), new gotof_type(gotof_65), val);
	return false;
            case Token.Number:
	// move 91
push_stack(new state_type(state_91), new gotof_type(gotof_91), val);
	return false;
            // A nested OParenthes shifts to 95 rather than back to 41, so an inner parenthesis
            // follows a different sequence of states.
            case Token.OParenthes:
	// move 95
push_stack(new state_type(state_95), new gotof_type(gotof_95), val);
	return false;
            case Token.String:
	// move 92
push_stack(new state_type(state_92), new gotof_type(gotof_92), val);
	return false;
            // Anything else, including CParenthes or Comma immediately after the opening
            // parenthesis, fails here.
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 42
        private bool gotof_42(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 42
        private bool state_42(Token token, object val) {
            // After the first expression the only accepted token is Comma. A closing parenthesis
            // at this point is a syntax error.
            switch (token) {
            case Token.Comma:
	// move 43
push_stack(new state_type(state_43), new gotof_type(gotof_43), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 43
        private bool gotof_43(int nonterminal_index, object v) {
            // Has the same routing as gotof_41 except for the expression case, so the second
            // operand lands in state 44.
            switch (nonterminal_index) {
            // A completed second expression goes to state 44, which accepts only CParenthes.
            case (int)NonTerm.expression:
	return push_stack(new state_type(state_44), new gotof_type(gotof_44), v);
            case (int)NonTerm.function_call:
	return push_stack(new state_type(state_59), new gotof_type(gotof_59), v);
            case (int)NonTerm.L:
	return push_stack(new state_type(state_67), new gotof_type(gotof_67), v);
            case (int)NonTerm.term:
	return push_stack(new state_type(state_80), new gotof_type(gotof_80), v);
            case (int)NonTerm.T:
	return push_stack(new state_type(state_85), new gotof_type(gotof_85), v);
            case (int)NonTerm.term_call:
	return push_stack(new state_type(state_60), new gotof_type(gotof_60), v);
            default:
	return false;
            }
        }
        // state 43
        private bool state_43(Token token, object val) {
            // Has the same shift table as state 41. The frame pushed here belongs to state 43, so
            // a later reduction is routed by gotof_43.
            switch (token) {
            case Token.Boolean:
	// move 94
push_stack(new state_type(state_94), new gotof_type(gotof_94), val);
	return false;
            case Token.Doller:
	// move 90
push_stack(new state_type(state_90), new gotof_type(gotof_90), val);
	return false;
            case Token.Ident:
	// move 99
push_stack(new state_type(state_99), new gotof_type(gotof_99), val);
	return false;
            case Token.Integer:
	// move 93
push_stack(new state_type(state_93), new gotof_type(gotof_93), val);
	return false;
            case Token.Not:
	// move 65
push_stack(new state_type(state_65), new gotof_type(gotof_65), val);
	return false;
            case Token.Number:
	// move 91
push_stack(new state_type(state_91), new gotof_type(gotof_91), val);
	return false;
            case Token.OParenthes:
	// move 95
push_stack(new state_type(state_95), new gotof_type(gotof_95), val);
	return false;
            case Token.String:
	// move 92
push_stack(new state_type(state_92), new gotof_type(gotof_92), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 44
        private bool gotof_44(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 44
        private bool state_44(Token token, object val) {
            // CParenthes closes the sequence and shifts to state 18. Any further operand or comma
            // is an error, so exactly two expressions separated by one comma are accepted.
            switch (token) {
            case Token.CParenthes:
	// move 18
push_stack(new state_type(state_18), new gotof_type(gotof_18), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 45
        private bool gotof_45(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 45
        private bool state_45(Token token, object val) {
            // Only Semicolon is accepted, and it shifts to 46, where the nine-frame reduction
            // happens.
            switch (token) {
            case Token.Semicolon:
	// move 46
push_stack(new state_type(state_46), new gotof_type(gotof_46), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 46
        private bool gotof_46(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 46
        private bool state_46(Token token, object val) {
            // Each row holds the locals for one of the twelve reduction cases. Every case reads
            // the same four frame positions.
            LValue lvalue; Expression expression; Expression expression1; StatementList statm_list; Statement statement;
            LValue lvalue1; Expression expression2; Expression expression3; StatementList statm_list1; Statement statement1;
            LValue lvalue2; Expression expression4; Expression expression5; StatementList statm_list2; Statement statement2;
            LValue lvalue3; Expression expression6; Expression expression7; StatementList statm_list3; Statement statement3;
            LValue lvalue4; Expression expression8; Expression expression9; StatementList statm_list4; Statement statement4;
            LValue lvalue5; Expression expression10; Expression expression11; StatementList statm_list5; Statement statement5;
            LValue lvalue6; Expression expression12; Expression expression13; StatementList statm_list6; Statement statement6;
            LValue lvalue7; Expression expression14; Expression expression15; StatementList statm_list7; Statement statement7;
            LValue lvalue8; Expression expression16; Expression expression17; StatementList statm_list8; Statement statement8;
            LValue lvalue9; Expression expression18; Expression expression19; StatementList statm_list9; Statement statement9;
            LValue lvalue10; Expression expression20; Expression expression21; StatementList statm_list10; Statement statement10;
            LValue lvalue11; Expression expression22; Expression expression23; StatementList statm_list11; Statement statement11;
            // Has the same twelve-token set as states 39, 48, 50 and 53, and each token performs
            // the same reduction.
            switch (token) {
            case Token.eof:
            // This reduction spans nine frames. It reads an LValue at position 1, Expressions at
            // positions 3 and 5, and a StatementList at position 7. The values at even positions 0
            // to 8 are popped unread.
            lvalue = (LValue)get_arg(9, 1); expression = (Expression)get_arg(9, 3); expression1 = (Expression)get_arg(9, 5); statm_list = (StatementList)get_arg(9, 7);
            // Uses the four-argument MakeRepeat overload. The argument order must match the
            // positions 1, 3, 5 and 7 read above.
            statement = sa.MakeRepeat(lvalue, expression, expression1, statm_list);
            // Pops all nine frames so the goto is taken from the frame beneath the construct.
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement);
            case Token.Break:
            lvalue1 = (LValue)get_arg(9, 1); expression2 = (Expression)get_arg(9, 3); expression3 = (Expression)get_arg(9, 5); statm_list1 = (StatementList)get_arg(9, 7);
            statement1 = sa.MakeRepeat(lvalue1, expression2, expression3, statm_list1);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement1);
            case Token.CBrace:
            lvalue2 = (LValue)get_arg(9, 1); expression4 = (Expression)get_arg(9, 3); expression5 = (Expression)get_arg(9, 5); statm_list2 = (StatementList)get_arg(9, 7);
            statement2 = sa.MakeRepeat(lvalue2, expression4, expression5, statm_list2);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement2);
            case Token.Call:
            lvalue3 = (LValue)get_arg(9, 1); expression6 = (Expression)get_arg(9, 3); expression7 = (Expression)get_arg(9, 5); statm_list3 = (StatementList)get_arg(9, 7);
            statement3 = sa.MakeRepeat(lvalue3, expression6, expression7, statm_list3);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement3);
            case Token.Continue:
            lvalue4 = (LValue)get_arg(9, 1); expression8 = (Expression)get_arg(9, 3); expression9 = (Expression)get_arg(9, 5); statm_list4 = (StatementList)get_arg(9, 7);
            statement4 = sa.MakeRepeat(lvalue4, expression8, expression9, statm_list4);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement4);
            case Token.Doller:
            lvalue5 = (LValue)get_arg(9, 1); expression10 = (Expression)get_arg(9, 3); expression11 = (Expression)get_arg(9, 5); statm_list5 = (StatementList)get_arg(9, 7);
            statement5 = sa.MakeRepeat(lvalue5, expression10, expression11, statm_list5);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement5);
            case Token.Else:
            lvalue6 = (LValue)get_arg(9, 1); expression12 = (Expression)get_arg(9, 3); expression13 = (Expression)get_arg(9, 5); statm_list6 = (StatementList)get_arg(9, 7);
            statement6 = sa.MakeRepeat(lvalue6, expression12, expression13, statm_list6);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement6);
            case Token.Ident:
            lvalue7 = (LValue)get_arg(9, 1); expression14 = (Expression)get_arg(9, 3); expression15 = (Expression)get_arg(9, 5); statm_list7 = (StatementList)get_arg(9, 7);
            statement7 = sa.MakeRepeat(lvalue7, expression14, expression15, statm_list7);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement7);
            case Token.If:
            lvalue8 = (LValue)get_arg(9, 1); expression16 = (Expression)get_arg(9, 3); expression17 = (Expression)get_arg(9, 5); statm_list8 = (StatementList)get_arg(9, 7);
            statement8 = sa.MakeRepeat(lvalue8, expression16, expression17, statm_list8);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement8);
            case Token.OBracket:
            lvalue9 = (LValue)get_arg(9, 1); expression18 = (Expression)get_arg(9, 3); expression19 = (Expression)get_arg(9, 5); statm_list9 = (StatementList)get_arg(9, 7);
            statement9 = sa.MakeRepeat(lvalue9, expression18, expression19, statm_list9);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement9);
            case Token.Repeat:
            lvalue10 = (LValue)get_arg(9, 1); expression20 = (Expression)get_arg(9, 3); expression21 = (Expression)get_arg(9, 5); statm_list10 = (StatementList)get_arg(9, 7);
            statement10 = sa.MakeRepeat(lvalue10, expression20, expression21, statm_list10);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement10);
            case Token.Semicolon:
            lvalue11 = (LValue)get_arg(9, 1); expression22 = (Expression)get_arg(9, 3); expression23 = (Expression)get_arg(9, 5); statm_list11 = (StatementList)get_arg(9, 7);
            statement11 = sa.MakeRepeat(lvalue11, expression22, expression23, statm_list11);
            pop_stack(9);
            return stack_top().gotof((int)NonTerm.S, statement11);
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 47
        private bool gotof_47(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 47
        private bool state_47(Token token, object val) {
            // Semicolon is the only token accepted here, and it leads to the two-frame reduction
            // in state 48.
            switch (token) {
            case Token.Semicolon:
	// move 48
push_stack(new state_type(state_48), new gotof_type(gotof_48), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 48
        private bool gotof_48(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 48
        private bool state_48(Token token, object val) {
            // One Statement local is declared per case, and none of the cases reads any frame
            // value.
            Statement statement; Statement statement1; Statement statement2; Statement statement3; Statement statement4; Statement statement5; Statement statement6; Statement statement7; Statement statement8; Statement statement9; Statement statement10; Statement statement11;
            switch (token) {
            case Token.eof:
            // MakeBreak takes no arguments, so the two frames being reduced are discarded without
            // calling get_arg.
            statement = sa.MakeBreak();
            // Two frames are popped, matching one token before the Semicolon shifted in state 47
            // plus that Semicolon.
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement);
            case Token.Break:
            statement1 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement1);
            case Token.CBrace:
            statement2 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement2);
            case Token.Call:
            statement3 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement3);
            case Token.Continue:
            statement4 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement4);
            case Token.Doller:
            statement5 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement5);
            case Token.Else:
            statement6 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement6);
            case Token.Ident:
            statement7 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement7);
            case Token.If:
            statement8 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement8);
            case Token.OBracket:
            statement9 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement9);
            case Token.Repeat:
            statement10 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement10);
            case Token.Semicolon:
            statement11 = sa.MakeBreak();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement11);
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 49
        private bool gotof_49(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 49
        private bool state_49(Token token, object val) {
            // Mirrors state 47, with Semicolon leading to the continue reduction in state 50.
            switch (token) {
            case Token.Semicolon:
	// move 50
push_stack(new state_type(state_50), new gotof_type(gotof_50), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 50
        private bool gotof_50(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 50
        private bool state_50(Token token, object val) {
            Statement statement; Statement statement1; Statement statement2; Statement statement3; Statement statement4; Statement statement5; Statement statement6; Statement statement7; Statement statement8; Statement statement9; Statement statement10; Statement statement11;
            switch (token) {
            case Token.eof:
            // Works like state 48 but builds through MakeContinue. It pops two frames and reads no
            // values from them.
            statement = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement);
            case Token.Break:
            statement1 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement1);
            case Token.CBrace:
            statement2 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement2);
            case Token.Call:
            statement3 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement3);
            case Token.Continue:
            statement4 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement4);
            case Token.Doller:
            statement5 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement5);
            case Token.Else:
            statement6 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement6);
            case Token.Ident:
            statement7 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement7);
            case Token.If:
            statement8 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement8);
            case Token.OBracket:
            statement9 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement9);
            case Token.Repeat:
            statement10 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement10);
            case Token.Semicolon:
            statement11 = sa.MakeContinue();
            pop_stack(2);
            return stack_top().gotof((int)NonTerm.S, statement11);
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 51
        private bool gotof_51(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 51
        private bool state_51(Token token, object val) {
            // This state branches: Ident leads on to the three-frame call reduction via 52 and 53,
            // while OBracket leads to state 13 instead.
            switch (token) {
            case Token.Ident:
	// move 52
push_stack(new state_type(state_52), new gotof_type(gotof_52), val);
	return false;
            case Token.OBracket:
	// move 13
push_stack(new state_type(state_13), new gotof_type(gotof_13), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 52
        private bool gotof_52(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 52
        private bool state_52(Token token, object val) {
            // After the identifier only Semicolon is accepted.
            switch (token) {
            case Token.Semicolon:
	// move 53
push_stack(new state_type(state_53), new gotof_type(gotof_53), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 53
        private bool gotof_53(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 53
        private bool state_53(Token token, object val) {
            string ident; Statement statement; string ident1; Statement statement1; string ident2; Statement statement2; string ident3; Statement statement3; string ident4; Statement statement4; string ident5; Statement statement5; string ident6; Statement statement6; string ident7; Statement statement7; string ident8; Statement statement8; string ident9; Statement statement9; string ident10; Statement statement10; string ident11; Statement statement11;
            switch (token) {
            case Token.eof:
            // Only position 1 of the three reduced frames is read, and it is cast to string.
            // Positions 0 and 2 are popped unread.
            ident = (string)get_arg(3, 1);
            // MakeCall receives just the identifier text. No arguments or expressions are
            // collected on this path.
            statement = sa.MakeCall(ident);
            // Pops three frames, then hands the statement to the exposed frame as nonterminal S,
            // like the other statement reductions here.
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement);
            case Token.Break:
            ident1 = (string)get_arg(3, 1);
            statement1 = sa.MakeCall(ident1);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement1);
            case Token.CBrace:
            ident2 = (string)get_arg(3, 1);
            statement2 = sa.MakeCall(ident2);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement2);
            case Token.Call:
            ident3 = (string)get_arg(3, 1);
            statement3 = sa.MakeCall(ident3);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement3);
            case Token.Continue:
            ident4 = (string)get_arg(3, 1);
            statement4 = sa.MakeCall(ident4);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement4);
            case Token.Doller:
            ident5 = (string)get_arg(3, 1);
            statement5 = sa.MakeCall(ident5);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement5);
            case Token.Else:
            ident6 = (string)get_arg(3, 1);
            statement6 = sa.MakeCall(ident6);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement6);
            case Token.Ident:
            ident7 = (string)get_arg(3, 1);
            statement7 = sa.MakeCall(ident7);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement7);
            case Token.If:
            ident8 = (string)get_arg(3, 1);
            statement8 = sa.MakeCall(ident8);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement8);
            case Token.OBracket:
            ident9 = (string)get_arg(3, 1);
            statement9 = sa.MakeCall(ident9);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement9);
            case Token.Repeat:
            ident10 = (string)get_arg(3, 1);
            statement10 = sa.MakeCall(ident10);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement10);
            case Token.Semicolon:
            ident11 = (string)get_arg(3, 1);
            statement11 = sa.MakeCall(ident11);
            pop_stack(3);
            return stack_top().gotof((int)NonTerm.S, statement11);
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 54
        private bool gotof_54(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 54
        private bool state_54(Token token, object val) {
            // Only CBracket is accepted, and it shifts to 55.
            switch (token) {
            case Token.CBracket:
	// move 55
push_stack(new state_type(state_55), new gotof_type(gotof_55), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 55
        private bool gotof_55(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 55
        private bool state_55(Token token, object val) {
            // After the closing bracket an Ident is required, and it shifts to 56.
            switch (token) {
            case Token.Ident:
	// move 56
push_stack(new state_type(state_56), new gotof_type(gotof_56), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 56
        private bool gotof_56(int nonterminal_index, object v) {
            switch (nonterminal_index) {
            }
            return true;
        }
        // state 56
        private bool state_56(Token token, object val) {
            // A Semicolon is required next, and it shifts to state 57. The reduction that uses
            // these frames happens after that shift.
            switch (token) {
            case Token.Semicolon:
	// move 57
push_stack(new state_type(state_57), new gotof_type(gotof_57), val);
	return false;
            default:
sa.syntax_error ();
error = true;return false;
            }
        }
        // goto 57
        private bool gotof_57(int nonterminal_index, object v) {
            // Like the other empty goto handlers, this one accepts no nonterminal and returns true
            // without pushing a frame.
            switch (nonterminal_index) {
            }
            return true;
        }
    }
}
