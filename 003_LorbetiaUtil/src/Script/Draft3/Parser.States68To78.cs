/*
 * Runs one band of a table-driven shift-reduce parser for script expressions, made of paired
 * state_N and gotof_N methods on the partial Parser class. Each state_N looks at the current Token
 * and does one of two things: it shifts, pushing a new state and gotof pair with push_stack, or it
 * reduces, reading operands with get_arg, building a LINQ Expression through sa, popping the
 * rule's entries and passing the result to the gotof of the entry now on top. The even-numbered
 * states wait for the right operand of a comparison. Each odd partner holds that operand and
 * chooses between reducing and continuing with Plus or Minus. Unexpected tokens call
 * sa.syntax_error and set the shared error field.
 */
namespace Lorbetia.Util.Script.Draft3 {
using System;
using System.Linq.Expressions;

internal partial class Parser
{
  /// <summary>
  /// Goto table for state 68: when a reduction returns to an entry of this state, the nonterminal
  /// index picks the next state. Index 2 leads to state_69, which can finish the equality. Indexes
  /// 10, 11 and 3 go to the same targets in gotof_68, 70, 72, 74, 76 and 78, so only the index-2
  /// target differs between them.
  /// </summary>
  bool gotof_68(int nonterminal_index, object v) {
    {
      switch (nonterminal_index) {
        case 2:
          // v is stored with the pushed entry, and whatever push_stack returns becomes this
          // method's result; in state_69 this value is read back at position 2 as the right
          // operand.
          return
              push_stack(new state_type(state_69),
                         new gotof_type(gotof_69),
                         v);
        case 10:
          return
              push_stack(new state_type(state_80),
                         new gotof_type(gotof_80),
                         v);
        case 11:
          return
              push_stack(new state_type(state_85),
                         new gotof_type(gotof_85),
                         v);
        case 3:
          return
              push_stack(new state_type(state_98),
                         new gotof_type(gotof_98),
                         v);
        // Any other index, including the 0 that the comparison reductions pass, returns false and
        // pushes nothing.
        default:
          return false;
      }
    }
  }

  /// <summary>
  /// Starts the right operand of the three-entry rule that state_69 reduces. Each token that can
  /// begin an operand (Number, Doller, OParenthes, String, Integer, Boolean, Ident) is shifted with
  /// its value onto the state for that token.
  /// </summary>
  bool state_68(Token token, object val) {
    {
      switch (token){
        case Token.Number:
          push_stack(new state_type(state_91),
                     new gotof_type(gotof_91), val);
          break;
        case Token.Doller:
          push_stack(new state_type(state_90),
                     new gotof_type(gotof_90), val);
          break;
        case Token.OParenthes:
          push_stack(new state_type(state_95),
                     new gotof_type(gotof_95), val);
          break;
        case Token.String:
          push_stack(new state_type(state_92),
                     new gotof_type(gotof_92), val);
          break;
        case Token.Integer:
          push_stack(new state_type(state_93),
                     new gotof_type(gotof_93), val);
          break;
        case Token.Boolean:
          push_stack(new state_type(state_94),
                     new gotof_type(gotof_94), val);
          break;
        case Token.Ident:
          push_stack(new state_type(state_99),
                     new gotof_type(gotof_99), val);
          break;
        // Any other token is a syntax error at this point, including Plus or Minus right after the
        // operator, so no unary sign is accepted here. Nothing is pushed and the stack stays as it
        // was.
        default:
          sa.syntax_error();
          error = true;
          break;
      }
      // Returns false after a shift and after a syntax error alike, so a caller can tell the two
      // apart only through the error field.
      return false;
    }
  }

  /// <summary>
  /// Returns true for every nonterminal index without pushing; unlike gotof_68, it has no goto
  /// targets.
  /// </summary>
  bool gotof_69(int nonterminal_index, object v) {
    {
      return true;
    }
  }

  /// <summary>
  /// Holds the right operand of an equality; the left operand and the operator entry sit beneath
  /// it. Plus and Minus are shifted instead of triggering a reduction, so the equality is not built
  /// while an addition or subtraction continues after this operand. In effect those operators bind
  /// tighter than the comparison.
  /// </summary>
  bool state_69(Token token, object val) {
    {
      switch (token){
        case Token.Plus:
          push_stack(new state_type(state_81),
                     new gotof_type(gotof_81), val);
          return false;
        case Token.Minus:
          push_stack(new state_type(state_83),
                     new gotof_type(gotof_83), val);
          return false;
        // These eleven tokens are the lookahead set that ends the comparison. The token itself is
        // not pushed here; only the three operand entries are replaced by the reduced value.
        case Token.Semicolon:
        case Token.Doller:
        case Token.Ident:
        case Token.If:
        case Token.OBrace:
        case Token.Break:
        case Token.Continue:
        case Token.Repeat:
        case Token.Call:
        case Token.CParenthes:
        case Token.Comma: {
          Expression _1_, _3_;
          // Both reads happen before pop_stack(3), which would otherwise discard the entries.
          // Positions 0 and 2 of the top three entries are the left and right operands, and
          // position 1, the operator entry, is not used. A non-null value that is not an
          // Expression makes the cast throw.
          _1_ = (Expression)get_arg(3, 0);
          _3_ = (Expression)get_arg(3, 2);
  
          // The operands go to sa.MakeEqual in source order, left first, so the node mirrors the
          // written expression.
          Expression result = sa.MakeEqual(_1_,_3_);
          // Removes the left operand, the operator and this right operand, which leaves on top the
          // entry that was there before the left operand was pushed.
          pop_stack(3); 
          // Example: the stack holds S, then x, then the operator, then this state with y, and the
          // lookahead is Semicolon. MakeEqual(x, y) is built, three entries are popped, and S's
          // gotof gets index 0 with that node. Its result is returned as this method's result.
          return stack_top().gotof(0,result);
        }
        // Tokens in neither set report a syntax error, set error and return false without changing
        // the stack.
        default:
          sa.syntax_error();
          error = true;
          return false;
      }
    }
  }

  /// <summary>
  /// Same layout as gotof_68, except that index 2 leads to state_71, where the not-equal comparison
  /// is completed.
  /// </summary>
  bool gotof_70(int nonterminal_index, object v) {
    {
      switch (nonterminal_index) {
        case 2:
          return
              push_stack(new state_type(state_71),
                         new gotof_type(gotof_71),
                         v);
        case 10:
          return
              push_stack(new state_type(state_80),
                         new gotof_type(gotof_80),
                         v);
        case 11:
          return
              push_stack(new state_type(state_85),
                         new gotof_type(gotof_85),
                         v);
        case 3:
          return
              push_stack(new state_type(state_98),
                         new gotof_type(gotof_98),
                         v);
        default:
          return false;
      }
    }
  }

  /// <summary>
  /// Shifts the right operand of a not-equal comparison. The token list and target states are
  /// identical to state_68's, so both must change together if the set of operand-start tokens
  /// changes.
  /// </summary>
  bool state_70(Token token, object val) {
    {
      switch (token){
        case Token.Number:
          push_stack(new state_type(state_91),
                     new gotof_type(gotof_91), val);
          break;
        case Token.Doller:
          push_stack(new state_type(state_90),
                     new gotof_type(gotof_90), val);
          break;
        case Token.OParenthes:
          push_stack(new state_type(state_95),
                     new gotof_type(gotof_95), val);
          break;
        case Token.String:
          push_stack(new state_type(state_92),
                     new gotof_type(gotof_92), val);
          break;
        case Token.Integer:
          push_stack(new state_type(state_93),
                     new gotof_type(gotof_93), val);
          break;
        case Token.Boolean:
          push_stack(new state_type(state_94),
                     new gotof_type(gotof_94), val);
          break;
        case Token.Ident:
          push_stack(new state_type(state_99),
                     new gotof_type(gotof_99), val);
          break;
        default:
          sa.syntax_error();
          error = true;
          break;
      }
      return false;
    }
  }

  /// <summary>
  /// Returns true for any index and pushes nothing, like gotof_69.
  /// </summary>
  bool gotof_71(int nonterminal_index, object v) {
    {
      return true;
    }
  }

  /// <summary>
  /// Makes the same shift-or-reduce choice as state_69 on the same eleven lookahead tokens. The
  /// only difference is that the reduction builds its node with sa.MakeNotEqual.
  /// </summary>
  bool state_71(Token token, object val) {
    {
      switch (token){
        case Token.Plus:
          push_stack(new state_type(state_81),
                     new gotof_type(gotof_81), val);
          return false;
        case Token.Minus:
          push_stack(new state_type(state_83),
                     new gotof_type(gotof_83), val);
          return false;
        case Token.Semicolon:
        case Token.Doller:
        case Token.Ident:
        case Token.If:
        case Token.OBrace:
        case Token.Break:
        case Token.Continue:
        case Token.Repeat:
        case Token.Call:
        case Token.CParenthes:
        case Token.Comma: {
          Expression _1_, _3_;
          _1_ = (Expression)get_arg(3, 0);
          _3_ = (Expression)get_arg(3, 2);
  
          // The left operand comes from position 0 and the right from position 2, in the same
          // order as for equality.
          Expression result = sa.MakeNotEqual(_1_,_3_);
          pop_stack(3); 
          return stack_top().gotof(0,result);
        }
        default:
          sa.syntax_error();
          error = true;
          return false;
      }
    }
  }

  /// <summary>
  /// Same layout as gotof_68, except that index 2 leads to state_73, where the greater-than
  /// comparison is completed.
  /// </summary>
  bool gotof_72(int nonterminal_index, object v) {
    {
      switch (nonterminal_index) {
        case 2:
          return
              push_stack(new state_type(state_73),
                         new gotof_type(gotof_73),
                         v);
        case 10:
          return
              push_stack(new state_type(state_80),
                         new gotof_type(gotof_80),
                         v);
        case 11:
          return
              push_stack(new state_type(state_85),
                         new gotof_type(gotof_85),
                         v);
        case 3:
          return
              push_stack(new state_type(state_98),
                         new gotof_type(gotof_98),
                         v);
        default:
          return false;
      }
    }
  }

  /// <summary>
  /// Operand-start shifts for the right side of a greater-than comparison, with the same tokens and
  /// targets as state_68.
  /// </summary>
  bool state_72(Token token, object val) {
    {
      switch (token){
        case Token.Number:
          push_stack(new state_type(state_91),
                     new gotof_type(gotof_91), val);
          break;
        case Token.Doller:
          push_stack(new state_type(state_90),
                     new gotof_type(gotof_90), val);
          break;
        case Token.OParenthes:
          push_stack(new state_type(state_95),
                     new gotof_type(gotof_95), val);
          break;
        case Token.String:
          push_stack(new state_type(state_92),
                     new gotof_type(gotof_92), val);
          break;
        case Token.Integer:
          push_stack(new state_type(state_93),
                     new gotof_type(gotof_93), val);
          break;
        case Token.Boolean:
          push_stack(new state_type(state_94),
                     new gotof_type(gotof_94), val);
          break;
        case Token.Ident:
          push_stack(new state_type(state_99),
                     new gotof_type(gotof_99), val);
          break;
        default:
          sa.syntax_error();
          error = true;
          break;
      }
      return false;
    }
  }

  /// <summary>
  /// Returns true for any index and pushes nothing.
  /// </summary>
  bool gotof_73(int nonterminal_index, object v) {
    {
      return true;
    }
  }

  /// <summary>
  /// Same shift-or-reduce choice as state_69. Plus and Minus extend the right operand; the eleven
  /// ending tokens reduce the three entries to one greater-than node.
  /// </summary>
  bool state_73(Token token, object val) {
    {
      switch (token){
        case Token.Plus:
          push_stack(new state_type(state_81),
                     new gotof_type(gotof_81), val);
          return false;
        case Token.Minus:
          push_stack(new state_type(state_83),
                     new gotof_type(gotof_83), val);
          return false;
        case Token.Semicolon:
        case Token.Doller:
        case Token.Ident:
        case Token.If:
        case Token.OBrace:
        case Token.Break:
        case Token.Continue:
        case Token.Repeat:
        case Token.Call:
        case Token.CParenthes:
        case Token.Comma: {
          Expression _1_, _3_;
          _1_ = (Expression)get_arg(3, 0);
          _3_ = (Expression)get_arg(3, 2);
  
          // Order matters here, unlike equality. For x then y the call is MakeGreater(x, y), so
          // swapping positions 0 and 2 would reverse the direction of the comparison.
          Expression result = sa.MakeGreater(_1_,_3_);
          pop_stack(3); 
          return stack_top().gotof(0,result);
        }
        default:
          sa.syntax_error();
          error = true;
          return false;
      }
    }
  }

  /// <summary>
  /// Same layout as gotof_68, except that index 2 leads to state_75, where the less-than comparison
  /// is completed.
  /// </summary>
  bool gotof_74(int nonterminal_index, object v) {
    {
      switch (nonterminal_index) {
        case 2:
          return
              push_stack(new state_type(state_75),
                         new gotof_type(gotof_75),
                         v);
        case 10:
          return
              push_stack(new state_type(state_80),
                         new gotof_type(gotof_80),
                         v);
        case 11:
          return
              push_stack(new state_type(state_85),
                         new gotof_type(gotof_85),
                         v);
        case 3:
          return
              push_stack(new state_type(state_98),
                         new gotof_type(gotof_98),
                         v);
        default:
          return false;
      }
    }
  }

  /// <summary>
  /// Operand-start shifts for the right side of a less-than comparison, with the same tokens and
  /// targets as state_68.
  /// </summary>
  bool state_74(Token token, object val) {
    {
      switch (token){
        case Token.Number:
          push_stack(new state_type(state_91),
                     new gotof_type(gotof_91), val);
          break;
        case Token.Doller:
          push_stack(new state_type(state_90),
                     new gotof_type(gotof_90), val);
          break;
        case Token.OParenthes:
          push_stack(new state_type(state_95),
                     new gotof_type(gotof_95), val);
          break;
        case Token.String:
          push_stack(new state_type(state_92),
                     new gotof_type(gotof_92), val);
          break;
        case Token.Integer:
          push_stack(new state_type(state_93),
                     new gotof_type(gotof_93), val);
          break;
        case Token.Boolean:
          push_stack(new state_type(state_94),
                     new gotof_type(gotof_94), val);
          break;
        case Token.Ident:
          push_stack(new state_type(state_99),
                     new gotof_type(gotof_99), val);
          break;
        default:
          sa.syntax_error();
          error = true;
          break;
      }
      return false;
    }
  }

  /// <summary>
  /// Returns true for any index and pushes nothing.
  /// </summary>
  bool gotof_75(int nonterminal_index, object v) {
    {
      return true;
    }
  }

  /// <summary>
  /// Same shift-or-reduce choice as state_69; the reduction builds its node with sa.MakeLesser.
  /// </summary>
  bool state_75(Token token, object val) {
    {
      switch (token){
        case Token.Plus:
          push_stack(new state_type(state_81),
                     new gotof_type(gotof_81), val);
          return false;
        case Token.Minus:
          push_stack(new state_type(state_83),
                     new gotof_type(gotof_83), val);
          return false;
        case Token.Semicolon:
        case Token.Doller:
        case Token.Ident:
        case Token.If:
        case Token.OBrace:
        case Token.Break:
        case Token.Continue:
        case Token.Repeat:
        case Token.Call:
        case Token.CParenthes:
        case Token.Comma: {
          Expression _1_, _3_;
          _1_ = (Expression)get_arg(3, 0);
          _3_ = (Expression)get_arg(3, 2);
  
          // The left operand is passed first, so x then y gives MakeLesser(x, y); the argument
          // order sets the direction.
          Expression result = sa.MakeLesser(_1_,_3_);
          pop_stack(3); 
          return stack_top().gotof(0,result);
        }
        default:
          sa.syntax_error();
          error = true;
          return false;
      }
    }
  }

  /// <summary>
  /// Same layout as gotof_68, except that index 2 leads to state_77, where the greater-or-equal
  /// comparison is completed.
  /// </summary>
  bool gotof_76(int nonterminal_index, object v) {
    {
      switch (nonterminal_index) {
        case 2:
          return
              push_stack(new state_type(state_77),
                         new gotof_type(gotof_77),
                         v);
        case 10:
          return
              push_stack(new state_type(state_80),
                         new gotof_type(gotof_80),
                         v);
        case 11:
          return
              push_stack(new state_type(state_85),
                         new gotof_type(gotof_85),
                         v);
        case 3:
          return
              push_stack(new state_type(state_98),
                         new gotof_type(gotof_98),
                         v);
        default:
          return false;
      }
    }
  }

  /// <summary>
  /// Operand-start shifts for the right side of a greater-or-equal comparison, with the same tokens
  /// and targets as state_68.
  /// </summary>
  bool state_76(Token token, object val) {
    {
      switch (token){
        case Token.Number:
          push_stack(new state_type(state_91),
                     new gotof_type(gotof_91), val);
          break;
        case Token.Doller:
          push_stack(new state_type(state_90),
                     new gotof_type(gotof_90), val);
          break;
        case Token.OParenthes:
          push_stack(new state_type(state_95),
                     new gotof_type(gotof_95), val);
          break;
        case Token.String:
          push_stack(new state_type(state_92),
                     new gotof_type(gotof_92), val);
          break;
        case Token.Integer:
          push_stack(new state_type(state_93),
                     new gotof_type(gotof_93), val);
          break;
        case Token.Boolean:
          push_stack(new state_type(state_94),
                     new gotof_type(gotof_94), val);
          break;
        case Token.Ident:
          push_stack(new state_type(state_99),
                     new gotof_type(gotof_99), val);
          break;
        default:
          sa.syntax_error();
          error = true;
          break;
      }
      return false;
    }
  }

  /// <summary>
  /// Returns true for any index and pushes nothing.
  /// </summary>
  bool gotof_77(int nonterminal_index, object v) {
    {
      return true;
    }
  }

  /// <summary>
  /// Same shift-or-reduce choice as state_69; the reduction builds its node with sa.MakeGtEq.
  /// </summary>
  bool state_77(Token token, object val) {
    {
      switch (token){
        case Token.Plus:
          push_stack(new state_type(state_81),
                     new gotof_type(gotof_81), val);
          return false;
        case Token.Minus:
          push_stack(new state_type(state_83),
                     new gotof_type(gotof_83), val);
          return false;
        case Token.Semicolon:
        case Token.Doller:
        case Token.Ident:
        case Token.If:
        case Token.OBrace:
        case Token.Break:
        case Token.Continue:
        case Token.Repeat:
        case Token.Call:
        case Token.CParenthes:
        case Token.Comma: {
          Expression _1_, _3_;
          _1_ = (Expression)get_arg(3, 0);
          _3_ = (Expression)get_arg(3, 2);
  
          // The left operand is passed first, so x then y gives MakeGtEq(x, y).
          Expression result = sa.MakeGtEq(_1_,_3_);
          pop_stack(3); 
          return stack_top().gotof(0,result);
        }
        default:
          sa.syntax_error();
          error = true;
          return false;
      }
    }
  }

  /// <summary>
  /// Same layout as gotof_68, except that index 2 leads to state_79, the partner state for the
  /// comparison begun in state_78.
  /// </summary>
  bool gotof_78(int nonterminal_index, object v) {
    {
      switch (nonterminal_index) {
        case 2:
          return
              push_stack(new state_type(state_79),
                         new gotof_type(gotof_79),
                         v);
        case 10:
          return
              push_stack(new state_type(state_80),
                         new gotof_type(gotof_80),
                         v);
        case 11:
          return
              push_stack(new state_type(state_85),
                         new gotof_type(gotof_85),
                         v);
        case 3:
          return
              push_stack(new state_type(state_98),
                         new gotof_type(gotof_98),
                         v);
        default:
          return false;
      }
    }
  }

  /// <summary>
  /// Operand-start shifts for the right side of the comparison that gotof_78 continues through
  /// state_79, with the same tokens and targets as state_68.
  /// </summary>
  bool state_78(Token token, object val) {
    {
      switch (token){
        case Token.Number:
          push_stack(new state_type(state_91),
                     new gotof_type(gotof_91), val);
          break;
        case Token.Doller:
          push_stack(new state_type(state_90),
                     new gotof_type(gotof_90), val);
          break;
        case Token.OParenthes:
          push_stack(new state_type(state_95),
                     new gotof_type(gotof_95), val);
          break;
        case Token.String:
          push_stack(new state_type(state_92),
                     new gotof_type(gotof_92), val);
          break;
        case Token.Integer:
          push_stack(new state_type(state_93),
                     new gotof_type(gotof_93), val);
          break;
        case Token.Boolean:
          push_stack(new state_type(state_94),
                     new gotof_type(gotof_94), val);
          break;
        case Token.Ident:
          push_stack(new state_type(state_99),
                     new gotof_type(gotof_99), val);
          break;
        default:
          sa.syntax_error();
          error = true;
          break;
      }
      return false;
    }
  }

  /// <summary>
  /// Returns true for any index and pushes nothing, like gotof_69 and the other odd-numbered gotof
  /// methods in this band.
  /// </summary>
  bool gotof_79(int nonterminal_index, object v) {
    {
      return true;
    }
  }
}
}
