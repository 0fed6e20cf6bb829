/*
 * Holds the shift and reduce actions for four states of a shift-reduce parser, together with the
 * frame stack they work on. Each state_N receives the lookahead token and its value. A shift
 * pushes a stack_frame that carries the next state's handlers. A reduce reads the values of the
 * top frames, builds a node through sa, pops those frames and passes the node, with a nonterminal
 * index, to gotof on the frame now exposed. A token that a state does not list calls
 * sa.syntax_error, sets error and returns false. Stack keeps committed frames apart from pending
 * ones in tmp, so a run of pushes and pops can be dropped with reset_tmp or kept with commit_tmp.
 */
using System;
using System.Collections.Generic;

namespace Lorbetia.Util.Script.Draft3
{
internal partial class Parser
{

/// <summary>
/// Reduces one symbol to nonterminal 3 on every listed lookahead. The symbol's value is read as a
/// string and handed to sa.ToLValue, its frame is popped, and the LValue goes to gotof on the frame
/// now on top; that call's result becomes this state's result. The lookahead token itself is not
/// pushed.
/// </summary>
bool state_99(Token token, object val)
{
    switch (token)
    {
      case Token.And:
      {
        // Using the argument order of Stack.get_arg, where i counts from the deepest of the top n
        // frames, (1, 0) is the single frame being reduced.
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        // The pop must follow the read, because the frame holding handle is the one removed;
        // stack_top() then returns the frame that was beneath it.
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Break:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.CBracket:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.CParenthes:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Call:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Comma:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Continue:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Doller:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Equal:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Gt:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.GtEq:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      // Ident, keywords and operators all take the same reduction; only whether the lookahead
      // appears in this set decides if it applies.
      case Token.Ident:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.If:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Kleene:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Lt:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.LtEq:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Minus:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.NotEqual:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.OBrace:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.OParenthes:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Or:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Plus:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Repeat:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Semicolon:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
      case Token.Slash:
      {
        string handle = (string)(get_arg(1, 0));
        LValue arg0 = sa.ToLValue(handle);
        pop_stack(1);
        return stack_top().gotof(3, arg0);
      }
    }
    // Reached by any token outside the listed set. The error is reported through sa, the error
    // flag is set and false is returned, with the stack left as it was.
    sa.syntax_error();
    error = true;
    return false;
}

/// <summary>
/// No nonterminal transitions leave this state, so the switch is empty and any index falls through
/// to return true without pushing a frame.
/// </summary>
bool gotof_100(int nonterminal_index, object v)
{
    switch (nonterminal_index)
    {
    }
    return true;
}

/// <summary>
/// Reduces two symbols to nonterminal 3. Only the second symbol's value is used, as an Expression
/// passed to sa.MakeRefer; the first symbol's value is not read, although its frame is popped too.
/// </summary>
bool state_100(Token token, object val)
{
    switch (token)
    {
      case Token.And:
      {
        // get_arg(2, 1) is the upper of the two frames. For example, with tmp holding one frame
        // and gap at 5, Stack.get_arg(2, 1) gives tmp[0] and get_arg(2, 0) gives stack[4].
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        // Both frames come off in one pop. If tmp holds fewer than two, the rest are taken from
        // the committed part by lowering gap.
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Break:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.CBracket:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.CParenthes:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Call:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Comma:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Continue:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Doller:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Equal:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Gt:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.GtEq:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Ident:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.If:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Kleene:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Lt:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.LtEq:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Minus:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.NotEqual:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.OBrace:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.OParenthes:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Or:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Plus:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Repeat:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Semicolon:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
      case Token.Slash:
      {
        System.Linq.Expressions.Expression handle = (System.Linq.Expressions.Expression)(get_arg(2, 1));
        LValue arg0 = sa.MakeRefer(handle);
        pop_stack(2);
        return stack_top().gotof(3, arg0);
      }
    }
    // As in state_99, any lookahead outside the listed set is a syntax error.
    sa.syntax_error();
    error = true;
    return false;
}

/// <summary>
/// Also empty: reaching it with any index returns true and pushes nothing.
/// </summary>
bool gotof_101(int nonterminal_index, object v)
{
    switch (nonterminal_index)
    {
    }
    return true;
}

/// <summary>
/// A shift-only state. A Semicolon is pushed as a new frame that carries state_102, gotof_102 and
/// the token's value. False is returned both here and on error, so only the error flag tells the
/// two apart.
/// </summary>
bool state_101(Token token, object val)
{
    switch (token)
    {
      case Token.Semicolon:
        push_stack(state_102, gotof_102, val);
        return false;
    }
    sa.syntax_error();
    error = true;
    return false;
}

/// <summary>
/// Empty like the other gotof functions here; any index returns true.
/// </summary>
bool gotof_102(int nonterminal_index, object v)
{
    switch (nonterminal_index)
    {
    }
    return true;
}

/// <summary>
/// Reduces four symbols to nonterminal 12 on eof, Ident or OBracket. The topmost of the four is the
/// Semicolon frame shifted by state_101.
/// </summary>
bool state_102(Token token, object val)
{
    switch (token)
    {
      case Token.eof:
      {
        // 12
        string arg0 = (string)(get_arg(4, 0));
        // Positions 0 and 2 carry the name string and the Expression. Positions 1 and 3 are not
        // read, position 3 being the Semicolon's frame.
        System.Linq.Expressions.Expression arg2 = (System.Linq.Expressions.Expression)(get_arg(4, 2));
        GlobalVariable handle = sa.MakeGlobalVariable(arg0, arg2);
        // The four frames are popped only after both values have been read and the GlobalVariable
        // built. Pop can clear tmp and lower gap, which would shift the frames that get_arg
        // addresses.
        pop_stack(4);
        return stack_top().gotof(12, handle);
      }
      case Token.Ident:
      {
        // 12
        string arg0 = (string)(get_arg(4, 0));
        System.Linq.Expressions.Expression arg2 = (System.Linq.Expressions.Expression)(get_arg(4, 2));
        GlobalVariable handle = sa.MakeGlobalVariable(arg0, arg2);
        pop_stack(4);
        return stack_top().gotof(12, handle);
      }
      case Token.OBracket:
      {
        // 12
        string arg0 = (string)(get_arg(4, 0));
        System.Linq.Expressions.Expression arg2 = (System.Linq.Expressions.Expression)(get_arg(4, 2));
        GlobalVariable handle = sa.MakeGlobalVariable(arg0, arg2);
        pop_stack(4);
        return stack_top().gotof(12, handle);
      }
    }
    sa.syntax_error();
    error = true;
    return false;
}

      /// <summary>
      /// One parser stack entry: the state function consulted for the next token, the gotof
      /// function called when a reduction exposes this frame, and the semantic value of the shifted
      /// symbol or built node.
      /// </summary>
      private class stack_frame
      {
          public state_type state;
          public gotof_type gotof;
          public object val;
          public stack_frame(state_type s, gotof_type g, object v)
          {
              state = s;
              gotof = g;
              val = v;
          }
      }

      /// <summary>
      /// Frames below gap in stack are committed, and the frames in tmp sit logically above them.
      /// Pops take from tmp first and then lower gap, leaving committed frames in the list until
      /// commit_tmp, which is why reset_tmp can bring them back.
      /// </summary>
      private class Stack
      {
          /// <summary>
          /// The number of committed frames still visible; frames at or above gap in stack are
          /// hidden by pops but not yet removed.
          /// </summary>
          private int gap;
          private List<stack_frame> stack = new List<stack_frame>();
          private List<stack_frame> tmp   = new List<stack_frame>();
          public Stack()
          {
              gap = 0;
          }
          /// <summary>
          /// Makes every frame in stack visible again and empties tmp. After commit_tmp this moves
          /// the newly committed frames out of tmp; at any other time it discards all pushes and
          /// pops since the last reset.
          /// </summary>
          public void reset_tmp()
          {
              gap = stack.Count;
              tmp.Clear();
          }
          /// <summary>
          /// Cuts stack back to gap, dropping the frames hidden by pops, and then appends tmp. For
          /// example, a stack of 5 with gap 3 and 2 frames in tmp ends as stack[0..2] plus the two
          /// tmp frames, 5 in all. tmp and gap are left as they are, so reset_tmp must follow
          /// before further pushes or pops, or the committed frames would count twice.
          /// </summary>
          public void commit_tmp()
          {
              int size = gap + tmp.Count;
              // Capacity is raised first so that AddRange fits without growing the list again.
              if (size > stack.Capacity)
              {
                  stack.Capacity = size;
              }
              stack.RemoveRange(gap, (stack.Count - gap));
              stack.AddRange(tmp);
          }
          /// <summary>
          /// Pushes always go to tmp, and the return value is always true.
          /// </summary>
          public bool push(stack_frame f)
          {
              tmp.Add(f);
              return true;
          }
          /// <summary>
          /// Takes frames from tmp first and the remainder from the committed part by lowering gap.
          /// For example, with 1 frame in tmp and gap at 5, pop(3) clears tmp and sets gap to 3.
          /// When n equals tmp.Count, RemoveRange empties tmp and gap is kept.
          /// </summary>
          public void pop(int n)
          {
              if (tmp.Count < n)
              {
                  n -= tmp.Count;
                  tmp.Clear();
                  gap -= n;
                  return;
              }
              tmp.RemoveRange((tmp.Count - n), n);
          }
          /// <summary>
          /// The newest frame is the last one in tmp if tmp is not empty, otherwise the highest
          /// visible committed frame; with tmp empty and gap at 0, stack[-1] throws
          /// ArgumentOutOfRangeException.
          /// </summary>
          public stack_frame top()
          {
              if (tmp.Count > 0)
              {
                  return tmp[tmp.Count - 1];
              }
              return stack[gap - 1];
          }
          /// <summary>
          /// Returns frame i of the top n, with i counted from the deepest of them; tmp supplies
          /// the highest frames and anything deeper is read below gap. For example, with 1 frame in
          /// tmp and gap at 5, get_arg(4, 0) reads stack[5 - 3 + 0] = stack[2], and get_arg(4, 3)
          /// reads tmp[0].
          /// </summary>
          public stack_frame get_arg(int n, int i)
          {
              int tmp_count = tmp.Count;

              // n - i is the depth from the top, with 1 meaning the newest frame; depths up to
              // tmp.Count lie in tmp.
              if (n - i <= tmp_count) // in tmp
              {
                  return tmp[tmp_count - (n - i)];
              }
              return stack[gap - (n - tmp_count) + i];
          }
          /// <summary>
          /// Empties only the committed list; gap and tmp keep their values.
          /// </summary>
          public void clear()
          {
              stack.Clear();
          }
      }

      /// <summary>
      /// These signatures match the state_N and gotof_N methods, so those methods can be stored in
      /// a stack_frame.
      /// </summary>
      private delegate bool state_type(Token token, object val);
      private delegate bool gotof_type(int i, object val);

}
}
