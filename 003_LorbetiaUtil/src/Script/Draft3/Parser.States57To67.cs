/*
 * Implements part of a table-driven shift-reduce parser, where each state is a pair of methods.
 * state_N looks at the lookahead token and then shifts, reduces or reports a syntax error. gotof_N
 * picks the state to push when a reduction lands on that state. A shift pushes a new state/gotof
 * pair with the token value and returns false. A reduction reads operands from the top stack
 * entries with get_arg, pops them, and calls gotof on the newly exposed top entry with a
 * nonterminal index and the value built by the semantic object sa; errors call sa.syntax_error and
 * set the shared error flag.
 */
using System;
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3{
	internal partial class Parser{
		/// <summary>
		/// Reduces a six-entry production into a Statement. It fires only when the lookahead is one
		/// of the listed tokens, and that lookahead is not pushed here.
		/// </summary>
		private bool state_57(Token token,Object val){
			switch(token){
			case Token.eof :
			case Token.Break :
			case Token.CBrace :
			case Token.Call :
			case Token.Continue :
			case Token.Doller :
			case Token.Else :
			case Token.Ident :
			case Token.If :
			case Token.OBracket :
			case Token.Repeat :
			case Token.Semicolon :
				// get_arg(6, i) counts from the deepest of the six entries, so index 4 is second
				// from the top and index 2 is fourth from the top. Compare state_66, where index 1
				// of two entries is the operand after the Not token.
				string type_name = (string)(get_arg(6, 4));
				Cond symbol = (Cond)(get_arg(6, 2));
				Statement st = sa.MakeCall(type_name, symbol);
				// Operands must be read before pop_stack discards these six entries. Afterwards
				// stack_top is the state that was below them, and its gotof receives nonterminal
				// 7.
				pop_stack( 6 );
				return stack_top().gotof( 7 , st );
			default :
				// Any other lookahead is an error: sa is told first, then the error flag is set.
				// False is returned just as for a shift, so the return value alone does not
				// distinguish an error from a shift.
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		/// <summary>
		/// Goto table for state_58, mapping the nonterminal produced by a reduction to the next
		/// state. An index not listed returns false without pushing anything.
		/// </summary>
		private bool gotof_58(int nonterminal_index,object v){
			switch(nonterminal_index){
				case 6 : return push_stack( new state_type ( state_101 ),new gotof_type ( gotof_101 ),v);
				case 0 : return push_stack( new state_type ( state_59 ),new gotof_type ( gotof_59 ),v);
				case 2 : return push_stack( new state_type ( state_67 ),new gotof_type ( gotof_67 ),v);
				case 10 : return push_stack( new state_type ( state_80 ),new gotof_type ( gotof_80 ),v);
				case 11 : return push_stack( new state_type ( state_85 ),new gotof_type ( gotof_85 ),v);
				case 3 : return push_stack( new state_type ( state_60 ),new gotof_type ( gotof_60 ),v);
			}
			return false;
		}
		/// <summary>
		/// Start of an operand: a literal, Doller, Ident, an opening parenthesis or Not is shifted.
		/// Nothing can be reduced here, so any other token is a syntax error.
		/// </summary>
		private bool state_58(Token token,Object val){
			switch(token){
			case Token.Boolean :
				// Shift: the token value is stored with the new state, push_stack's result is
				// ignored, and false is returned.
				push_stack( new state_type ( state_94 ),new gotof_type ( gotof_94 ),val);
				return false;
			case Token.Doller :
				push_stack( new state_type ( state_90 ),new gotof_type ( gotof_90 ),val);
				return false;
			case Token.Ident :
				push_stack( new state_type ( state_99 ),new gotof_type ( gotof_99 ),val);
				return false;
			case Token.Integer :
				push_stack( new state_type ( state_93 ),new gotof_type ( gotof_93 ),val);
				return false;
			case Token.Not :
				push_stack( new state_type ( state_65 ),new gotof_type ( gotof_65 ),val);
				return false;
			case Token.Number :
				push_stack( new state_type ( state_91 ),new gotof_type ( gotof_91 ),val);
				return false;
			case Token.OParenthes :
				push_stack( new state_type ( state_95 ),new gotof_type ( gotof_95 ),val);
				return false;
			case Token.String :
				push_stack( new state_type ( state_92 ),new gotof_type ( gotof_92 ),val);
				return false;
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		/// <summary>
		/// State 59 has no outgoing gotos, so this returns true for any index without pushing. The
		/// same holds for every gotof here whose body only returns true.
		/// </summary>
		private bool gotof_59(int nonterminal_index,object v){
			return true;
		}
		private bool state_59(Token token,Object val){
			switch(token){
			case Token.Break :
			case Token.CParenthes :
			case Token.Call :
			case Token.Comma :
			case Token.Continue :
			case Token.Doller :
			case Token.Ident :
			case Token.If :
			case Token.OBrace :
			case Token.Repeat :
			case Token.Semicolon :
				// A single operand is passed through sa.Identity and relabelled as nonterminal 6,
				// the same index that the And, Or and Not reductions below produce.
				Expression rval = (Expression)(get_arg(1, 0));
				Expression result = sa.Identity(rval);
				pop_stack( 1 );
				return stack_top().gotof( 6 , result );
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		private bool gotof_60(int nonterminal_index,object v){
			return true;
		}
		/// <summary>
		/// After an LValue, And and Or are shifted to build a logical expression. Comparison,
		/// arithmetic and closing tokens instead reduce the LValue to a plain value, and any token
		/// outside both sets is an error.
		/// </summary>
		private bool state_60(Token token,Object val){
			switch(token){
			case Token.And :
					push_stack( new state_type ( state_61 ),new gotof_type ( gotof_61 ),val);
				return false;
			case Token.CParenthes :
			case Token.Comma :
			case Token.Equal :
			case Token.Gt :
			case Token.GtEq :
			case Token.Kleene :
			case Token.Lt :
			case Token.LtEq :
			case Token.Minus :
			case Token.NotEqual :
			case Token.Plus :
			case Token.Semicolon :
			case Token.Slash :
				// The LValue is converted through sa.LValueToRValue and goes to nonterminal 11
				// rather than 6, unlike the And and Or reductions.
				LValue lval = (LValue)(get_arg(1, 0));
				Expression result = sa.LValueToRValue(lval);
				pop_stack( 1 );
				return stack_top().gotof( 11 , result );
			case Token.Or :
					push_stack( new state_type ( state_63 ),new gotof_type ( gotof_63 ),val);
				return false;
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		private bool gotof_61(int nonterminal_index,object v){
			switch(nonterminal_index){
				case 0 : return push_stack( new state_type ( state_62 ),new gotof_type ( gotof_62 ),v);
				case 2 : return push_stack( new state_type ( state_67 ),new gotof_type ( gotof_67 ),v);
				case 10 : return push_stack( new state_type ( state_80 ),new gotof_type ( gotof_80 ),v);
				case 11 : return push_stack( new state_type ( state_85 ),new gotof_type ( gotof_85 ),v);
				// An LValue on the right of And goes to state_98 rather than state_60.
				case 3 : return push_stack( new state_type ( state_98 ),new gotof_type ( gotof_98 ),v);
			}
			return false;
		}
		/// <summary>
		/// Right operand of And: the shifts match state_58 except Not, which is rejected here, so a
		/// negation cannot directly follow And.
		/// </summary>
		private bool state_61(Token token,Object val){
			switch(token){
			case Token.Boolean :
				push_stack( new state_type ( state_94 ),new gotof_type ( gotof_94 ),val);
				return false;
			case Token.Doller :
				push_stack( new state_type ( state_90 ),new gotof_type ( gotof_90 ),val);
				return false;
			case Token.Ident :
				push_stack( new state_type ( state_99 ),new gotof_type ( gotof_99 ),val);
				return false;
			case Token.Integer :
				push_stack( new state_type ( state_93 ),new gotof_type ( gotof_93 ),val);
				return false;
			case Token.Number :
				push_stack( new state_type ( state_91 ),new gotof_type ( gotof_91 ),val);
				return false;
			case Token.OParenthes :
				push_stack( new state_type ( state_95 ),new gotof_type ( gotof_95 ),val);
				return false;
			case Token.String :
				push_stack( new state_type ( state_92 ),new gotof_type ( gotof_92 ),val);
				return false;
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		private bool gotof_62(int nonterminal_index,object v){
			return true;
		}
		private bool state_62(Token token,Object val){
			switch(token){
			case Token.Break :
			case Token.CParenthes :
			case Token.Call :
			case Token.Comma :
			case Token.Continue :
			case Token.Doller :
			case Token.Ident :
			case Token.If :
			case Token.OBrace :
			case Token.Repeat :
			case Token.Semicolon :
				// The three entries are the LValue, the And token and the right-hand Expression,
				// and index 1, the operator, is not read. For LValue x and expression y, the
				// result is sa.MakeAnd(x, y), labelled nonterminal 6.
				LValue lhs = (LValue)(get_arg(3, 0));
				Expression rhs = (Expression)(get_arg(3, 2));
				Expression result = sa.MakeAnd(lhs, rhs);
				pop_stack( 3 );
				return stack_top().gotof( 6 , result );
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		private bool gotof_63(int nonterminal_index,object v){
			switch(nonterminal_index){
				case 0 : return push_stack( new state_type ( state_64 ),new gotof_type ( gotof_64 ),v);
				case 2 : return push_stack( new state_type ( state_67 ),new gotof_type ( gotof_67 ),v);
				case 10 : return push_stack( new state_type ( state_80 ),new gotof_type ( gotof_80 ),v);
				case 11 : return push_stack( new state_type ( state_85 ),new gotof_type ( gotof_85 ),v);
				// As in gotof_61, an LValue here goes to state_98 rather than state_60.
				case 3 : return push_stack( new state_type ( state_98 ),new gotof_type ( gotof_98 ),v);
			}
			return false;
		}
		/// <summary>
		/// Right operand of Or: the shifts match state_61, so Not is rejected here as well.
		/// </summary>
		private bool state_63(Token token,Object val){
			switch(token){
			case Token.Boolean :
				push_stack( new state_type ( state_94 ),new gotof_type ( gotof_94 ),val);
				return false;
			case Token.Doller :
				push_stack( new state_type ( state_90 ),new gotof_type ( gotof_90 ),val);
				return false;
			case Token.Ident :
				push_stack( new state_type ( state_99 ),new gotof_type ( gotof_99 ),val);
				return false;
			case Token.Integer :
				push_stack( new state_type ( state_93 ),new gotof_type ( gotof_93 ),val);
				return false;
			case Token.Number :
				push_stack( new state_type ( state_91 ),new gotof_type ( gotof_91 ),val);
				return false;
			case Token.OParenthes :
				push_stack( new state_type ( state_95 ),new gotof_type ( gotof_95 ),val);
				return false;
			case Token.String :
				push_stack( new state_type ( state_92 ),new gotof_type ( gotof_92 ),val);
				return false;
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		private bool gotof_64(int nonterminal_index,object v){
			return true;
		}
		private bool state_64(Token token,Object val){
			switch(token){
			case Token.Break :
			case Token.CParenthes :
			case Token.Call :
			case Token.Comma :
			case Token.Continue :
			case Token.Doller :
			case Token.Ident :
			case Token.If :
			case Token.OBrace :
			case Token.Repeat :
			case Token.Semicolon :
				// Same three-entry layout as state_62, with the result built by sa.MakeOr.
				LValue lhs = (LValue)(get_arg(3, 0));
				Expression rhs = (Expression)(get_arg(3, 2));
				Expression result = sa.MakeOr(lhs, rhs);
				pop_stack( 3 );
				return stack_top().gotof( 6 , result );
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		private bool gotof_65(int nonterminal_index,object v){
			switch(nonterminal_index){
				// After Not, only nonterminal 3, which carries an LValue, is accepted; any other
				// index returns false.
				case 3 : return push_stack( new state_type ( state_66 ),new gotof_type ( gotof_66 ),v);
			}
			return false;
		}
		/// <summary>
		/// Only Doller and Ident can start the operand of Not, so a literal or a parenthesis right
		/// after Not is a syntax error.
		/// </summary>
		private bool state_65(Token token,Object val){
			switch(token){
			case Token.Doller :
				push_stack( new state_type ( state_90 ),new gotof_type ( gotof_90 ),val);
				return false;
			case Token.Ident :
				push_stack( new state_type ( state_99 ),new gotof_type ( gotof_99 ),val);
				return false;
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		private bool gotof_66(int nonterminal_index,object v){
			return true;
		}
		private bool state_66(Token token,Object val){
			switch(token){
			case Token.Break :
			case Token.CParenthes :
			case Token.Call :
			case Token.Comma :
			case Token.Continue :
			case Token.Doller :
			case Token.Ident :
			case Token.If :
			case Token.OBrace :
			case Token.Repeat :
			case Token.Semicolon :
				// Index 0 is the Not token itself, and the operand is at index 1.
				LValue lval = (LValue)(get_arg(2, 1));
				Expression result = sa.MakeNot(lval);
				pop_stack( 2 );
				return stack_top().gotof( 6 , result );
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
		private bool gotof_67(int nonterminal_index,object v){
			return true;
		}
		/// <summary>
		/// Operand that may take a comparison or plus/minus. Each of those operator tokens is
		/// shifted to its own state, while the tokens that can end an operand reduce it.
		/// </summary>
		private bool state_67(Token token,Object val){
			switch(token){
			case Token.Break :
			case Token.CParenthes :
			case Token.Call :
			case Token.Comma :
			case Token.Continue :
			case Token.Doller :
			case Token.Ident :
			case Token.If :
			case Token.OBrace :
			case Token.Repeat :
			case Token.Semicolon :
				Expression rval = (Expression)(get_arg(1, 0));
				Expression result = sa.Identity(rval);
				pop_stack( 1 );
				// Reduces to nonterminal 0. From state_58, gotof sends index 0 to state_59, which
				// relabels the value as nonterminal 6.
				return stack_top().gotof( 0 , result );
			case Token.Equal :
					push_stack( new state_type ( state_68 ),new gotof_type ( gotof_68 ),val);
				return false;
			case Token.Gt :
					push_stack( new state_type ( state_72 ),new gotof_type ( gotof_72 ),val);
				return false;
			case Token.GtEq :
					push_stack( new state_type ( state_76 ),new gotof_type ( gotof_76 ),val);
				return false;
			case Token.Lt :
					push_stack( new state_type ( state_74 ),new gotof_type ( gotof_74 ),val);
				return false;
			case Token.LtEq :
					push_stack( new state_type ( state_78 ),new gotof_type ( gotof_78 ),val);
				return false;
			case Token.Minus :
					push_stack( new state_type ( state_83 ),new gotof_type ( gotof_83 ),val);
				return false;
			case Token.NotEqual :
					push_stack( new state_type ( state_70 ),new gotof_type ( gotof_70 ),val);
				return false;
			case Token.Plus :
					push_stack( new state_type ( state_81 ),new gotof_type ( gotof_81 ),val);
				return false;
			default :
				sa.syntax_error();
				error = true;
				return false;
			}
		}
	}
}
