/*
 * Part of a shift-reduce parser that turns tokens into statement trees through the semantic
 * builder `sa`. Each `state_N` looks at the lookahead token and does one of two things. It can
 * shift: push the next state/goto pair with the token's value and return false. Or it can reduce:
 * read the rule's symbols with `get_arg`, build a node through `sa`, pop those entries, and pass
 * the node and a nonterminal index to the `gotof` of the state now on top. Each `gotof_N` maps
 * that index to the state to push next. The reductions shown build statement lists (index 9), and
 * assignments and if statements (index 7). Any token not listed calls `sa.syntax_error`, sets the
 * shared `error` field and returns false.
 */
using System;
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3
{
	partial class Parser
	{

		/// <summary>
		/// Reduces one finished statement to a one-element statement list. Every accepted lookahead
		/// runs the same reduction; the lookahead itself is not consumed here.
		/// </summary>
		private bool state_24(Token token, object val){
		Statement c;
		StatementList a;
		switch(token){
		case Token.Break:
		// get_arg(n,i) indexes the top n stack entries from the oldest, so (1,0) is the
		// one symbol this rule covers. The n here must equal the count passed to pop_stack below,
		// or the wrong entries are read.
		c=(Statement)(get_arg(1,0));
		a= sa.MakeStatementList(c);
		// The pop comes after the argument is read and before `stack_top`, so the state exposed is
		// the one that was below the statement, and its goto decides where the new list goes.
		pop_stack(1);
		// Index 9 is the nonterminal both list reductions report. The bool that comes back is
		// whatever that goto returns, for example `push_stack`'s result.
		return stack_top().gotof(9,a);
		case Token.CBrace:
		c=(Statement)(get_arg(1,0));
		a= sa.MakeStatementList(c);
		pop_stack(1);
		return stack_top().gotof(9,a);
		case Token.Call:
		c=(Statement)(get_arg(1,0));
		a= sa.MakeStatementList(c);
		pop_stack(1);
		return stack_top().gotof(9,a);
		case Token.Continue:
		c=(Statement)(get_arg(1,0));
		a= sa.MakeStatementList(c);
		pop_stack(1);
		return stack_top().gotof(9,a);
		case Token.Doller:
		c=(Statement)(get_arg(1,0));
		a= sa.MakeStatementList(c);
		pop_stack(1);
		return stack_top().gotof(9,a);
		case Token.Ident:
		c=(Statement)(get_arg(1,0));
		a= sa.MakeStatementList(c);
		pop_stack(1);
		return stack_top().gotof(9,a);
		case Token.If:
		c=(Statement)(get_arg(1,0));
		a= sa.MakeStatementList(c);
		pop_stack(1);
		return stack_top().gotof(9,a);
		case Token.Repeat:
		c=(Statement)(get_arg(1,0));
		a= sa.MakeStatementList(c);
		pop_stack(1);
		return stack_top().gotof(9,a);
		// A token outside the lookahead set is a syntax error. Nothing is popped, so the stack
		// keeps the state as it was when the error was found.
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		/// <summary>
		/// Has no goto entries. It ignores both arguments, leaves the stack alone and returns true.
		/// </summary>
		private bool gotof_25(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// Appends a statement to the list already below it on the stack. The list is at index 0
		/// and the new statement at index 1, so each statement reduced here joins the list built by
		/// earlier reductions.
		/// </summary>
		private bool state_25(Token token, object val){
		Statement d;
		StatementList a;
		switch(token){
		case Token.Break:
		a=(StatementList)(get_arg(2,0));
		d=(Statement)(get_arg(2,1));
		// The value from `AddStatement` goes to the goto as the nonterminal 9 value in place of
		// the two popped entries. The stack therefore holds one list entry where it held two.
		var temp1511=sa.AddStatement(a,d);
		pop_stack(2);
		return stack_top().gotof(9,temp1511);
		case Token.CBrace:
		a=(StatementList)(get_arg(2,0));
		d=(Statement)(get_arg(2,1));
		var temp1512=sa.AddStatement(a,d);
		pop_stack(2);
		return stack_top().gotof(9,temp1512);
		case Token.Call:
		a=(StatementList)(get_arg(2,0));
		d=(Statement)(get_arg(2,1));
		var temp1513=sa.AddStatement(a,d);
		pop_stack(2);
		return stack_top().gotof(9,temp1513);
		case Token.Continue:
		a=(StatementList)(get_arg(2,0));
		d=(Statement)(get_arg(2,1));
		var temp1514=sa.AddStatement(a,d);
		pop_stack(2);
		return stack_top().gotof(9,temp1514);
		case Token.Doller:
		a=(StatementList)(get_arg(2,0));
		d=(Statement)(get_arg(2,1));
		var temp1515=sa.AddStatement(a,d);
		pop_stack(2);
		return stack_top().gotof(9,temp1515);
		case Token.Ident:
		a=(StatementList)(get_arg(2,0));
		d=(Statement)(get_arg(2,1));
		var temp1516=sa.AddStatement(a,d);
		pop_stack(2);
		return stack_top().gotof(9,temp1516);
		case Token.If:
		a=(StatementList)(get_arg(2,0));
		d=(Statement)(get_arg(2,1));
		var temp1517=sa.AddStatement(a,d);
		pop_stack(2);
		return stack_top().gotof(9,temp1517);
		case Token.Repeat:
		a=(StatementList)(get_arg(2,0));
		d=(Statement)(get_arg(2,1));
		var temp1518=sa.AddStatement(a,d);
		pop_stack(2);
		return stack_top().gotof(9,temp1518);
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_26(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// Accepts only `Equal`. It is pushed with its token value, and that entry later sits at
		/// index 1 of the four-entry assignment reduction.
		/// </summary>
		private bool state_26(Token token, object val){
		switch(token){
		case Token.Equal:
		push_stack(new state_type(state_27), new gotof_type(gotof_27), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		/// <summary>
		/// Goto table for the value after the `=`. Index 6 leads to state_28, which accepts only
		/// `;`, so 6 is the complete right-hand side. The other indices lead into intermediate
		/// states that gotof_31 and gotof_37 share, apart from index 3. An unlisted index pushes
		/// nothing and returns false.
		/// </summary>
		private bool gotof_27(int nonterminal_index,object v){
		switch(nonterminal_index){
		case 6:
		return push_stack(new state_type(state_28), new gotof_type(gotof_28), v);
		case 0:
		return push_stack(new state_type(state_59), new gotof_type(gotof_59), v);
		case 2:
		return push_stack(new state_type(state_67), new gotof_type(gotof_67), v);
		case 10:
		return push_stack(new state_type(state_80), new gotof_type(gotof_80), v);
		case 11:
		return push_stack(new state_type(state_85), new gotof_type(gotof_85), v);
		case 3:
		return push_stack(new state_type(state_60), new gotof_type(gotof_60), v);
		default:
		return false;
		}
		}

		/// <summary>
		/// Lists the tokens that can begin the assigned value (literals, identifiers, `$`, `!` and
		/// `(`). state_31 and state_37 shift exactly the same tokens to the same states; only their
		/// goto tables differ, and those decide where the finished value goes.
		/// </summary>
		private bool state_27(Token token, object val){
		switch(token){
		case Token.Boolean:
		push_stack(new state_type(state_94), new gotof_type(gotof_94), val);
		return false;
		case Token.Doller:
		push_stack(new state_type(state_90), new gotof_type(gotof_90), val);
		return false;
		case Token.Ident:
		push_stack(new state_type(state_99), new gotof_type(gotof_99), val);
		return false;
		case Token.Integer:
		push_stack(new state_type(state_93), new gotof_type(gotof_93), val);
		return false;
		case Token.Not:
		push_stack(new state_type(state_65), new gotof_type(gotof_65), val);
		return false;
		case Token.Number:
		push_stack(new state_type(state_91), new gotof_type(gotof_91), val);
		return false;
		case Token.OParenthes:
		push_stack(new state_type(state_95), new gotof_type(gotof_95), val);
		return false;
		case Token.String:
		push_stack(new state_type(state_92), new gotof_type(gotof_92), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_28(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// After a complete value, only `;` is accepted. Its entry becomes index 3 of the
		/// assignment reduction.
		/// </summary>
		private bool state_28(Token token, object val){
		switch(token){
		case Token.Semicolon:
		push_stack(new state_type(state_29), new gotof_type(gotof_29), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_29(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// Reduces the four entries target, `=`, value and `;` into an assignment statement.
		/// </summary>
		private bool state_29(Token token, object val){
		LValue a;
		Expression e;
		Statement c;
		switch(token){
		case Token.eof:
		// Indices 1 and 3 hold the entries pushed for `=` and `;`. They are popped with the rest
		// but never read.
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		// All four entries are popped, including the two tokens, so the state exposed is the one
		// that was current before the target was parsed.
		pop_stack(4);
		// Nonterminal 7 is the statement index. Both if reductions report it too, so the exposed
		// state's goto handles an assignment and an if statement the same way.
		return stack_top().gotof(7,c);
		case Token.Break:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.CBrace:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.Call:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.Continue:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.Doller:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.Else:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.Ident:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.If:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.OBracket:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.Repeat:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		case Token.Semicolon:
		a=(LValue)(get_arg(4,0));
		e=(Expression)(get_arg(4,2));
		c= sa.MakeAssign(a,e);
		pop_stack(4);
		return stack_top().gotof(7,c);
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_30(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// Accepts only `(`. The parenthesized value is then parsed starting from state_31.
		/// </summary>
		private bool state_30(Token token, object val){
		switch(token){
		case Token.OParenthes:
		push_stack(new state_type(state_31), new gotof_type(gotof_31), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		/// <summary>
		/// Same table as gotof_27 except that index 6 leads to state_32. That state requires `)` to
		/// close the parenthesized value.
		/// </summary>
		private bool gotof_31(int nonterminal_index,object v){
		switch(nonterminal_index){
		case 6:
		return push_stack(new state_type(state_32), new gotof_type(gotof_32), v);
		case 0:
		return push_stack(new state_type(state_59), new gotof_type(gotof_59), v);
		case 2:
		return push_stack(new state_type(state_67), new gotof_type(gotof_67), v);
		case 10:
		return push_stack(new state_type(state_80), new gotof_type(gotof_80), v);
		case 11:
		return push_stack(new state_type(state_85), new gotof_type(gotof_85), v);
		case 3:
		return push_stack(new state_type(state_60), new gotof_type(gotof_60), v);
		default:
		return false;
		}
		}

		/// <summary>
		/// Same shift set as state_27. Only the goto after the value is built differs.
		/// </summary>
		private bool state_31(Token token, object val){
		switch(token){
		case Token.Boolean:
		push_stack(new state_type(state_94), new gotof_type(gotof_94), val);
		return false;
		case Token.Doller:
		push_stack(new state_type(state_90), new gotof_type(gotof_90), val);
		return false;
		case Token.Ident:
		push_stack(new state_type(state_99), new gotof_type(gotof_99), val);
		return false;
		case Token.Integer:
		push_stack(new state_type(state_93), new gotof_type(gotof_93), val);
		return false;
		case Token.Not:
		push_stack(new state_type(state_65), new gotof_type(gotof_65), val);
		return false;
		case Token.Number:
		push_stack(new state_type(state_91), new gotof_type(gotof_91), val);
		return false;
		case Token.OParenthes:
		push_stack(new state_type(state_95), new gotof_type(gotof_95), val);
		return false;
		case Token.String:
		push_stack(new state_type(state_92), new gotof_type(gotof_92), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_32(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// A closing parenthesis shifts to state_15. Any other token, including another operator,
		/// is a syntax error here.
		/// </summary>
		private bool state_32(Token token, object val){
		switch(token){
		case Token.CParenthes:
		push_stack(new state_type(state_15), new gotof_type(gotof_15), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_33(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// Chooses between the two forms of the if statement. `Else` shifts to state_16 and
		/// continues toward the eight-entry form reduced in state_36. `;` shifts to state_34, which
		/// reduces the six-entry form that has no else branch.
		/// </summary>
		private bool state_33(Token token, object val){
		switch(token){
		case Token.Else:
		push_stack(new state_type(state_16), new gotof_type(gotof_16), val);
		return false;
		case Token.Semicolon:
		push_stack(new state_type(state_34), new gotof_type(gotof_34), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_34(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// Reduces a six-entry if statement with no else branch.
		/// </summary>
		private bool state_34(Token token, object val){
		Expression b;
		StatementList a;
		Statement c;
		switch(token){
		case Token.eof:
		// For six entries, the condition is read at index 2 and the body list at index 4. The
		// entries at 0, 1, 3 and 5 are token values that are popped unread. Index 5 is the `;`
		// pushed in state_33.
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		// The two-argument `MakeIf` receives the condition first and the body second. This is the
		// reverse of the order in which they were declared above.
		c= sa.MakeIf(b,a);
		pop_stack(6);
		// Reports nonterminal 7, so an if statement can appear anywhere an assignment can.
		return stack_top().gotof(7,c);
		case Token.Break:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.CBrace:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.Call:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.Continue:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.Doller:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.Else:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.Ident:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.If:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.OBracket:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.Repeat:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		case Token.Semicolon:
		b=(Expression)(get_arg(6,2));
		a=(StatementList)(get_arg(6,4));
		c= sa.MakeIf(b,a);
		pop_stack(6);
		return stack_top().gotof(7,c);
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_35(int nonterminal_index,object v){
		return true;
		}

		private bool state_35(Token token, object val){
		switch(token){
		case Token.Semicolon:
		push_stack(new state_type(state_36), new gotof_type(gotof_36), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_36(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// Reduces an eight-entry if statement that has an else branch.
		/// </summary>
		private bool state_36(Token token, object val){
		Expression b;
		StatementList a,d;
		Statement c;
		switch(token){
		case Token.eof:
		// Eight entries are popped. The condition is at index 2, the first statement list at 4 and
		// the second at 6. The second list becomes the `d` argument of the three-argument
		// `MakeIf`.
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		// The three-argument overload receives the condition, then the list at index 4, then the
		// list at index 6.
		c= sa.MakeIf(b,a,d);
		// All eight entries must be popped to match the count passed to `get_arg`. Popping fewer
		// would leave token entries under the new statement.
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.Break:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.CBrace:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.Call:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.Continue:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.Doller:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.Else:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.Ident:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.If:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.OBracket:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.Repeat:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		case Token.Semicolon:
		b=(Expression)(get_arg(8,2));
		a=(StatementList)(get_arg(8,4));
		d=(StatementList)(get_arg(8,6));
		c= sa.MakeIf(b,a,d);
		pop_stack(8);
		return stack_top().gotof(7,c);
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		/// <summary>
		/// Goto table that matches gotof_27 and gotof_31 for indices 0, 2, 10 and 11. It differs
		/// for index 6, which leads to state_17, and index 3, which leads to state_40 rather than
		/// state_60.
		/// </summary>
		private bool gotof_37(int nonterminal_index,object v){
		switch(nonterminal_index){
		case 6:
		return push_stack(new state_type(state_17), new gotof_type(gotof_17), v);
		case 0:
		return push_stack(new state_type(state_59), new gotof_type(gotof_59), v);
		case 2:
		return push_stack(new state_type(state_67), new gotof_type(gotof_67), v);
		case 10:
		return push_stack(new state_type(state_80), new gotof_type(gotof_80), v);
		case 11:
		return push_stack(new state_type(state_85), new gotof_type(gotof_85), v);
		case 3:
		return push_stack(new state_type(state_40), new gotof_type(gotof_40), v);
		default:
		return false;
		}
		}

		/// <summary>
		/// Same shift set as state_27. The finished value is routed by gotof_37 instead.
		/// </summary>
		private bool state_37(Token token, object val){
		switch(token){
		case Token.Boolean:
		push_stack(new state_type(state_94), new gotof_type(gotof_94), val);
		return false;
		case Token.Doller:
		push_stack(new state_type(state_90), new gotof_type(gotof_90), val);
		return false;
		case Token.Ident:
		push_stack(new state_type(state_99), new gotof_type(gotof_99), val);
		return false;
		case Token.Integer:
		push_stack(new state_type(state_93), new gotof_type(gotof_93), val);
		return false;
		case Token.Not:
		push_stack(new state_type(state_65), new gotof_type(gotof_65), val);
		return false;
		case Token.Number:
		push_stack(new state_type(state_91), new gotof_type(gotof_91), val);
		return false;
		case Token.OParenthes:
		push_stack(new state_type(state_95), new gotof_type(gotof_95), val);
		return false;
		case Token.String:
		push_stack(new state_type(state_92), new gotof_type(gotof_92), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		private bool gotof_38(int nonterminal_index,object v){
		return true;
		}

		/// <summary>
		/// Accepts only `;`, pushing state_39 with the token's value.
		/// </summary>
		private bool state_38(Token token, object val){
		switch(token){
		case Token.Semicolon:
		push_stack(new state_type(state_39), new gotof_type(gotof_39), val);
		return false;
		default:
		sa.syntax_error();
		error = true;
		return false;
		}
		}

		/// <summary>
		/// Has no goto entries. It ignores both arguments and returns true without changing the
		/// stack.
		/// </summary>
		private bool gotof_39(int nonterminal_index,object v){
		return true;
		}

	}
}
