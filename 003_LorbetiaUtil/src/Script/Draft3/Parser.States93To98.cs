/*
 * Implements six states of a table-driven shift-reduce parser; each state method takes the current
 * token and either shifts it, reduces the top of the stack, or reports a syntax error, and each
 * paired gotof method handles the transition after a reduction. States 93, 94 and 98 each reduce
 * one stack entry (an int, a bool, or an LValue) to nonterminal 11, and state 97 reduces three
 * entries to that same nonterminal, keeping only the middle LValue. States 95 and 96 only shift.
 * State 95 takes Doller or Ident, and once nonterminal 3 is reduced above it, gotof_95 pushes
 * state 96, which needs a closing parenthesis to move on to state 97. Every reduction reads its
 * arguments, pops, and then asks the new stack top's gotof for the transition; the stack, the sa
 * object and the error field are shared by all of them.
 */
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3 {
  internal partial class Parser {
		/// <summary>
		/// Reduces the single int on top of the stack to nonterminal 11 through sa.Identity, and
		/// does so identically for every token in the lookahead set below. The token is not pushed,
		/// so it is still pending when control reaches the state exposed by the pop. Example: with
		/// the stack ending [S][state_93: 5] and a Plus token, the 5 is read, its entry is popped,
		/// and S's gotof is called with 11 and the result of sa.Identity(5).
		/// </summary>
		private bool state_93(Token token, object val) {
			switch (token) {
				case Token.And:
					// action code
					{
						 // The arguments match the pop count below: position 0 of the one entry
						 // about to be popped, which is this state's own value. It must be read
						 // before pop_stack removes the entry. The cast unboxes, so anything other
						 // than a boxed int throws InvalidCastException before sa is called.
						 int val_0 = (int)get_arg(1, 0); 
 // sa builds the semantic value for nonterminal 11; here it is given the int unchanged.
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						// The pop happens before stack_top is read, so the gotof called belongs to
						// the state underneath, which owns the transition on nonterminal 11. The
						// method returns what that gotof returns rather than a fixed value.
						return stack_top().gotof(11, rt);
					}
				// This and the following cases repeat the same reduction; the lookahead only
				// decides whether reducing is allowed here, not what gets built.
				case Token.Break:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.CBracket:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.CParenthes:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Call:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Comma:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Continue:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Doller:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Equal:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Gt:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.GtEq:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Ident:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.If:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Kleene:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Lt:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.LtEq:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Minus:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.NotEqual:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.OBrace:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.OParenthes:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Or:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Plus:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Repeat:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Semicolon:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Slash:
					// action code
					{
						 int val_0 = (int)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				// Any token outside the list is a syntax error: sa is told, the shared error field
				// is set, and false is returned with the stack untouched.
				default: sa.syntax_error(); error = true; return false;			}		}

		/// <summary>
		/// State 94 has no goto entries, so the switch is empty: any nonterminal index pushes
		/// nothing, and the call returns true.
		/// </summary>
		private bool gotof_94(int nonterminal_index, object v) {
			switch(nonterminal_index) {
			}
			return true;
		}
		/// <summary>
		/// Same reduction as state 93 over the same lookahead tokens, but the single top entry
		/// holds a bool. That bool becomes nonterminal 11 through sa.Identity.
		/// </summary>
		private bool state_94(Token token, object val) {
			switch (token) {
				case Token.And:
					// action code
					{
						 // Unboxing cast: this state's entry must hold a boxed bool, or
						 // InvalidCastException is thrown. Because val_0 is typed bool, the bool
						 // form of sa.Identity is the one called.
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						// As in state 93, the pop comes first so that stack_top is the state that
						// was below this one, and the result of its gotof is passed back.
						return stack_top().gotof(11, rt);
					}
				case Token.Break:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.CBracket:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.CParenthes:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Call:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Comma:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Continue:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Doller:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Equal:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Gt:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.GtEq:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Ident:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.If:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Kleene:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Lt:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.LtEq:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Minus:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.NotEqual:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.OBrace:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.OParenthes:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Or:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Plus:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Repeat:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Semicolon:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Slash:
					// action code
					{
						 bool val_0 = (bool)get_arg(1, 0); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				// Tokens not listed for state 94 are rejected the same way, setting error and
				// returning false.
				default: sa.syntax_error(); error = true; return false;			}		}

		/// <summary>
		/// The only goto this state owns: when nonterminal 3 has been reduced while state 95 is on
		/// top, state 96 is pushed carrying that reduced value, and push_stack's result is
		/// returned. Any other index returns false and pushes nothing, unlike the empty gotof
		/// methods, which return true.
		/// </summary>
		private bool gotof_95(int nonterminal_index, object v) {
			switch(nonterminal_index) {
				case 3:
				// goto state_96
				return push_stack(new state_type(state_96), new gotof_type(gotof_96), v);
				}			return false;
		}
		/// <summary>
		/// A shift-only state with no reductions. Doller moves to state 90 and Ident moves to state
		/// 99, and each pushes the token's own value as the new entry's value.
		/// </summary>
		private bool state_95(Token token, object val) {
			switch (token) {
				case Token.Doller:
					// action code
					{
					}
					// goto code
					{
						// Shifts Doller by pushing state 90 together with its gotof and the token
						// value val. State 95's entry stays beneath it.
						push_stack(new state_type(state_90), new gotof_type(gotof_90), val);
						// A shift always returns false, whatever push_stack returned. Reductions
						// instead pass back the gotof result, so the two outcomes can be told
						// apart by the caller.
						return false;
					}
				case Token.Ident:
					// action code
					{
					}
					// goto code
					{
						// Ident shifts into state 99, whose gotof_99 is defined at the end of this
						// file.
						push_stack(new state_type(state_99), new gotof_type(gotof_99), val);
						return false;
					}
				// Any token other than Doller or Ident is a syntax error in this state.
				default: sa.syntax_error(); error = true; return false;			}		}

		/// <summary>
		/// State 96 has no goto entries, so every call returns true without pushing.
		/// </summary>
		private bool gotof_96(int nonterminal_index, object v) {
			switch(nonterminal_index) {
			}
			return true;
		}
		/// <summary>
		/// Entered through gotof_95 once nonterminal 3 is complete. It accepts only a closing
		/// parenthesis, which it shifts into state 97, so the stack then holds state 95's entry,
		/// state 96 with the nonterminal 3 value, and state 97 with the parenthesis.
		/// </summary>
		private bool state_96(Token token, object val) {
			switch (token) {
				case Token.CParenthes:
					// action code
					{
					}
					// goto code
					{
						// Pushes state 97 with the CParenthes token's value. That value is later
						// discarded when state 97 reduces.
						push_stack(new state_type(state_97), new gotof_type(gotof_97), val);
						return false;
					}
				// Anything other than CParenthes after nonterminal 3 is a syntax error.
				default: sa.syntax_error(); error = true; return false;			}		}

		/// <summary>
		/// State 97 only reduces, so its goto table is empty and every call returns true.
		/// </summary>
		private bool gotof_97(int nonterminal_index, object v) {
			switch(nonterminal_index) {
			}
			return true;
		}
		/// <summary>
		/// Reduces three entries to nonterminal 11, whatever the lookahead is among the listed
		/// tokens. On the path through states 95 and 96, those three are state 95's entry, state 96
		/// holding the nonterminal 3 value, and state 97 holding the closing parenthesis. Popping
		/// all three also removes state 95, so the gotof reached is that of the state below 95.
		/// </summary>
		private bool state_97(Token token, object val) {
			switch (token) {
				case Token.And:
					// action code
					{
						 // Position 1 of the top three entries is the middle one, on the path
						 // above the value gotof_95 pushed with state 96. The cast requires it to
						 // be an LValue, and positions 0 and 2 are not read.
						 LValue val_0 = (LValue)get_arg(3, 1); 
 // The LValue is passed through sa.Identity unchanged in kind. State 98 instead converts its
 // LValue with LValueToRValue before producing the same nonterminal.
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						// Three entries were popped just before, matching get_arg(3, …), so
						// stack_top here is the state under state 95's entry.
						return stack_top().gotof(11, rt);
					}
				case Token.Break:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.CBracket:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.CParenthes:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Call:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Comma:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Continue:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Doller:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Equal:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Gt:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.GtEq:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Ident:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.If:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Kleene:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Lt:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.LtEq:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Minus:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.NotEqual:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.OBrace:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.OParenthes:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Or:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Plus:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Repeat:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Semicolon:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				case Token.Slash:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(3, 1); 
 var rt = sa.Identity(val_0); 
						// goto code
						pop_stack(3);
						return stack_top().gotof(11, rt);
					}
				// Tokens outside state 97's lookahead set are reported as syntax errors, and
				// nothing is popped.
				default: sa.syntax_error(); error = true; return false;			}		}

		/// <summary>
		/// State 98 has no goto entries, so every call returns true without pushing.
		/// </summary>
		private bool gotof_98(int nonterminal_index, object v) {
			switch(nonterminal_index) {
			}
			return true;
		}
		/// <summary>
		/// Turns a single LValue on top of the stack into nonterminal 11 through sa.LValueToRValue,
		/// over the same lookahead set as states 93, 94 and 97. Nonterminal 11 can therefore carry
		/// an int, a bool, an LValue after Identity, or whatever LValueToRValue returns, depending
		/// on which state reduced.
		/// </summary>
		private bool state_98(Token token, object val) {
			switch (token) {
				case Token.And:
					// action code
					{
						 // Reads this state's own single entry before the pop. A value that is not
						 // an LValue makes the cast throw InvalidCastException.
						 LValue val_0 = (LValue)get_arg(1, 0); 
 // The conversion runs at reduction time, before the pending token is handled by the state reached
 // after the goto.
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						// Pops the one LValue entry, then hands the converted value to the exposed
						// state's transition on nonterminal 11.
						return stack_top().gotof(11, rt);
					}
				case Token.Break:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.CBracket:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.CParenthes:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Call:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Comma:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Continue:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Doller:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Equal:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Gt:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.GtEq:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Ident:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.If:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Kleene:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Lt:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.LtEq:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Minus:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.NotEqual:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.OBrace:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.OParenthes:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Or:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Plus:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Repeat:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Semicolon:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				case Token.Slash:
					// action code
					{
						 LValue val_0 = (LValue)get_arg(1, 0); 
 var rt = sa.LValueToRValue(val_0); 
						// goto code
						pop_stack(1);
						return stack_top().gotof(11, rt);
					}
				// Any token outside the lookahead set is a syntax error here as well.
				default: sa.syntax_error(); error = true; return false;			}		}

		/// <summary>
		/// State 99, entered from state 95 on Ident, has no goto entries. Like the other empty
		/// gotof methods, it returns true without pushing.
		/// </summary>
		private bool gotof_99(int nonterminal_index, object v) {
			switch(nonterminal_index) {
			}
			return true;
		}
  }
}
