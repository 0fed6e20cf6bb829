/*
 * A shift-reduce parser turns a token stream into a PatternList, calling into an ISemanticAction
 * to build each value and to report syntax errors and stack overflow. Each parse state is a pair
 * of methods: a state_N method chooses a shift, reduce, accept or error action for the current
 * token, and a gotof_N method pushes the next state after a reduction yields a nonterminal. Post
 * feeds one token and keeps dispatching on the top frame until that token is shifted, accepted or
 * rejected. Reset must run before the first token, and it does so from the constructor, to seat
 * the initial state_0 frame. The fields error, accepted and accepted_value are shared across Post
 * calls and are cleared only by Reset, apart from accepted_value, which Reset leaves as it is.
 */
namespace Lorbetia.Util.Script.Draft3
{
    internal partial class Parser
    {
        /// <summary>
        /// Receives every semantic action (MakePtnList, AddPattern, MakePattern, MakeCond and the
        /// rest) and the syntax_error and stack_overflow notifications.
        /// </summary>
        private ISemanticAction sa;
        /// <summary>
        /// Each frame holds a state method, its goto method and the semantic value of the symbol
        /// that was shifted or reduced into that frame.
        /// </summary>
        private Stack stack;
        /// <summary>
        /// Set only by state_1 on eof; Post returns it, and it stays true until Reset.
        /// </summary>
        private bool accepted;
        /// <summary>
        /// Set by any syntax error or failed push; while it is true, Post skips committing the
        /// stack and Accept reports failure.
        /// </summary>
        private bool error;
        /// <summary>
        /// The finished PatternList, taken from the top frame at the moment of acceptance.
        /// </summary>
        private PatternList accepted_value;

        /// <summary>
        /// The stack is created before Reset runs, because Reset clears it and pushes the initial
        /// frame.
        /// </summary>
        public Parser(ISemanticAction sa)
        {
            stack = new Stack();
            this.sa = sa;
            Reset();
        }

        /// <summary>
        /// Returns the parser to its start state, so one instance can parse several inputs in turn.
        /// </summary>
        public void Reset()
        {
            error = false;
            accepted = false;
            clear_stack();
            reset_tmp_stack();
            // The initial frame's value is a plain placeholder object; no reduction reads it,
            // because state_0 reduces with pop_stack(0) and then uses this frame only for its
            // goto.
            if (push_stack(state_0, gotof_0, new object()))
            {
                commit_tmp_stack();
            }
            else
            {
                sa.stack_overflow();
                error = true;
            }
        }

        /// <summary>
        /// Feeds one token and its value, and returns whether the input has been accepted so far.
        /// </summary>
        public bool Post(Token token, object val)
        {
            // Each token is processed between reset_tmp_stack and commit_tmp_stack, and the commit
            // happens only when no error was flagged.
            reset_tmp_stack();
            // The loop body is empty because every call to a state method performs one action. A
            // reduction returns the goto's push result, usually true, so the same token is
            // dispatched again on the new top frame. A shift, an accept or an error returns false,
            // which ends the loop. For empty input, Post(eof) on state_0 reduces to an empty list,
            // gotof_0 pushes state_1 and returns true, and state_1 then accepts and returns false.
            do
            {
            } while (stack_top().state(token, val));
            // After a syntax error or a failed push, the work done for this token is left
            // uncommitted.
            if (!error)
            {
                commit_tmp_stack();
            }
            // Returns true only once state_1 has seen eof, so every earlier token returns false
            // unless a previous parse was accepted and Reset has not yet been called.
            return accepted;
        }

        /// <summary>
        /// Reports success as !error. On success, v is accepted_value, which only state_1 sets;
        /// whether acceptance has happened is reported by Post, not here.
        /// </summary>
        public bool Accept(out PatternList v)
        {
            // On error, null is returned, whatever value was stored before.
            v = error ? null : accepted_value;
            return !error;
        }

        public bool Error
        {
            get { return error; }
        }

        /// <summary>
        /// On failure, the error flag is set and stack_overflow is reported here, so shift actions
        /// that ignore the return value still stop further processing through the error flag.
        /// </summary>
        private bool push_stack(state_type s, gotof_type g, object v)
        {
            var b = stack.push(new stack_frame(s, g, v));
            if (!b)
            {
                error = true;
                sa.stack_overflow();
            }
            return b;
        }

        /// <summary>
        /// Pops n frames; pop_stack(0) is used for empty reductions, which push a goto without
        /// removing anything.
        /// </summary>
        private void pop_stack(int n)
        {
            stack.pop(n);
        }

        private stack_frame stack_top()
        {
            return stack.top();
        }

        /// <summary>
        /// Reads the value of one of the top b frames, where i counts from the deepest of those b.
        /// For example, get_arg(2, 0) is the PatternList below the top frame and get_arg(2, 1) is
        /// the Pattern on top. Reductions call it before pop_stack, because those frames are
        /// discarded by the pop.
        /// </summary>
        private object get_arg(int b, int i)
        {
            return stack.get_arg(b, i).val;
        }

        private void clear_stack()
        {
            stack.clear();
        }

        /// <summary>
        /// Called at the start of every Post and in Reset, before anything is pushed or popped for
        /// that step.
        /// </summary>
        private void reset_tmp_stack()
        {
            stack.reset_tmp();
        }

        /// <summary>
        /// Called only after a step completes without error.
        /// </summary>
        private void commit_tmp_stack()
        {
            stack.commit_tmp();
        }

        /// <summary>
        /// The only goto out of the initial frame: nonterminal 5, the PatternList produced by
        /// state_0's empty reduction or by state_2 and state_3, always leads to state_1.
        /// </summary>
        private bool gotof_0(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 5)
            {
                return push_stack(state_1, gotof_1, v);
            }
            return false;
        }

        /// <summary>
        /// In the start state, any token that can begin or end the input first reduces an empty
        /// PatternList. Eof, Ident and OBracket all take this reduction; any other token is a
        /// syntax error.
        /// </summary>
        private bool state_0(Token token, object val)
        {
            switch (token)
            {
                case Token.eof:
                    {
                        // An empty reduction creates a fresh list from MakePtnList without
                        // popping, then takes goto 5 on this same frame, which pushes state_1.
                        var v = sa.MakePtnList();
                        pop_stack(0);
                        return stack_top().gotof(5, v);
                    }
                case Token.Ident:
                    {
                        var v = sa.MakePtnList();
                        pop_stack(0);
                        return stack_top().gotof(5, v);
                    }
                case Token.OBracket:
                    {
                        var v = sa.MakePtnList();
                        pop_stack(0);
                        return stack_top().gotof(5, v);
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// From state_1, a finished Pattern (nonterminal 4) moves to state_2 and a GlobalVariable
        /// (nonterminal 12) moves to state_3; both of those states fold the item into the list.
        /// </summary>
        private bool gotof_1(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 4)
            {
                return push_stack(state_2, gotof_2, v);
            }
            if (a == 12)
            {
                return push_stack(state_3, gotof_3, v);
            }
            return false;
        }

        /// <summary>
        /// Holds a complete PatternList. Eof accepts it, Ident starts a named item, OBracket starts
        /// an unnamed pattern, and any other token is an error.
        /// </summary>
        private bool state_1(Token token, object val)
        {
            switch (token)
            {
                case Token.eof:
                    {
                        // Acceptance returns false so the loop stops; nothing is pushed and the
                        // top frame is left as it is.
                        accepted = true;
                        // The top frame is state_1's, whose value is the PatternList built so far.
                        accepted_value = (PatternList) get_arg(1, 0);
                        return false;
                    }
                case Token.Ident:
                    {
                        // The identifier's value is shifted into the frame; state_8 later reads it
                        // back as the pattern's string name.
                        push_stack(state_4, gotof_4, val);
                        return false;
                    }
                case Token.OBracket:
                    {
                        // The bracket frame is counted in the 4-frame reduction of state_12.
                        push_stack(state_9, gotof_9, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// This frame is only ever popped by a reduction, never used as a goto source, so it has no
        /// goto entries and returns true for any nonterminal.
        /// </summary>
        private bool gotof_2(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Reduces the two frames PatternList Pattern into one list, using lookahead eof, Ident or
        /// OBracket, the tokens that can follow a pattern.
        /// </summary>
        private bool state_2(Token token, object val)
        {
            switch (token)
            {
                case Token.eof:
                    {
                        // The list is the deeper frame and the new Pattern is the top one.
                        var a = (PatternList) get_arg(2, 0);
                        var b = (Pattern) get_arg(2, 1);
                        var c = sa.AddPattern(a, b);
                        // After popping 2 frames, the top is the frame that held state_1's
                        // predecessor, so goto 5 pushes a fresh state_1 holding the extended list.
                        // The list therefore grows one item per reduction while the stack depth
                        // stays the same.
                        pop_stack(2);
                        return stack_top().gotof(5, c);
                    }
                case Token.Ident:
                    {
                        var a = (PatternList) get_arg(2, 0);
                        var b = (Pattern) get_arg(2, 1);
                        var c = sa.AddPattern(a, b);
                        pop_stack(2);
                        return stack_top().gotof(5, c);
                    }
                case Token.OBracket:
                    {
                        var a = (PatternList) get_arg(2, 0);
                        var b = (Pattern) get_arg(2, 1);
                        var c = sa.AddPattern(a, b);
                        pop_stack(2);
                        return stack_top().gotof(5, c);
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_3(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Same reduction as state_2, but the item added is a GlobalVariable; AddPattern is called
        /// with a GlobalVariable argument here.
        /// </summary>
        private bool state_3(Token token, object val)
        {
            switch (token)
            {
                case Token.eof:
                    {
                        var a = (PatternList) get_arg(2, 0);
                        var b = (GlobalVariable) get_arg(2, 1);
                        var c = sa.AddPattern(a, b);
                        pop_stack(2);
                        return stack_top().gotof(5, c);
                    }
                case Token.Ident:
                    {
                        var a = (PatternList) get_arg(2, 0);
                        var b = (GlobalVariable) get_arg(2, 1);
                        var c = sa.AddPattern(a, b);
                        pop_stack(2);
                        return stack_top().gotof(5, c);
                    }
                case Token.OBracket:
                    {
                        var a = (PatternList) get_arg(2, 0);
                        var b = (GlobalVariable) get_arg(2, 1);
                        var c = sa.AddPattern(a, b);
                        pop_stack(2);
                        return stack_top().gotof(5, c);
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_4(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// After a leading identifier, Equal leads to state_58 and OBracket begins a named
        /// pattern's condition.
        /// </summary>
        private bool state_4(Token token, object val)
        {
            switch (token)
            {
                case Token.Equal:
                    {
                        push_stack(state_58, gotof_58, val);
                        return false;
                    }
                case Token.OBracket:
                    {
                        push_stack(state_5, gotof_5, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// A finished Cond (nonterminal 1) moves to state_6 to await the closing bracket. An LValue
        /// (nonterminal 3) moves to state_14, which turns it into a Cond.
        /// </summary>
        private bool gotof_5(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 1)
            {
                return push_stack(state_6, gotof_6, v);
            }
            if (a == 3)
            {
                return push_stack(state_14, gotof_14, v);
            }
            return false;
        }

        /// <summary>
        /// A condition must start with Doller or Ident; every other token is a syntax error.
        /// </summary>
        private bool state_5(Token token, object val)
        {
            switch (token)
            {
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
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_6(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Only CBracket may follow the condition; it is shifted so the pattern body can begin.
        /// </summary>
        private bool state_6(Token token, object val)
        {
            switch (token)
            {
                case Token.CBracket:
                    {
                        push_stack(state_7, gotof_7, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// After the bracketed condition, a block value (nonterminal 8) completes the named pattern
        /// in state_8. A Statement (7) goes to state_23 to be wrapped as a block, and an LValue (3)
        /// goes to state_26.
        /// </summary>
        private bool gotof_7(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 8)
            {
                return push_stack(state_8, gotof_8, v);
            }
            if (a == 7)
            {
                return push_stack(state_23, gotof_23, v);
            }
            if (a == 3)
            {
                return push_stack(state_26, gotof_26, v);
            }
            return false;
        }

        /// <summary>
        /// Accepts the tokens that can begin a pattern body: Break, Call, Continue, Doller, Ident,
        /// If, OBrace and Repeat. State_11 and states 15 to 18 use the same shift table and differ
        /// only in their gotos.
        /// </summary>
        private bool state_7(Token token, object val)
        {
            switch (token)
            {
                case Token.Break:
                    {
                        push_stack(state_47, gotof_47, val);
                        return false;
                    }
                case Token.Call:
                    {
                        push_stack(state_51, gotof_51, val);
                        return false;
                    }
                case Token.Continue:
                    {
                        push_stack(state_49, gotof_49, val);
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
                case Token.If:
                    {
                        push_stack(state_30, gotof_30, val);
                        return false;
                    }
                case Token.OBrace:
                    {
                        push_stack(state_19, gotof_19, val);
                        return false;
                    }
                case Token.Repeat:
                    {
                        push_stack(state_37, gotof_37, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_8(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Reduces the 5 frames Ident [ Cond ] Block into a named Pattern. For example, the frames
        /// are the name at 0, the bracket at 1, the Cond at 2, the closing bracket at 3 and the
        /// block at 4.
        /// </summary>
        private bool state_8(Token token, object val)
        {
            switch (token)
            {
                case Token.eof:
                    {
                        // The indices skip the bracket frames at 1 and 3, whose values are not
                        // used.
                        var a = (Cond) get_arg(5, 2);
                        var b = (StatementList) get_arg(5, 4);
                        var c = (string) get_arg(5, 0);
                        var d = sa.MakePattern(a, b, c);
                        // Popping 5 frames uncovers state_1, whose gotof_1 sends nonterminal 4 to
                        // state_2 to append the pattern.
                        pop_stack(5);
                        return stack_top().gotof(4, d);
                    }
                case Token.Ident:
                    {
                        var a = (Cond) get_arg(5, 2);
                        var b = (StatementList) get_arg(5, 4);
                        var c = (string) get_arg(5, 0);
                        var d = sa.MakePattern(a, b, c);
                        pop_stack(5);
                        return stack_top().gotof(4, d);
                    }
                case Token.OBracket:
                    {
                        var a = (Cond) get_arg(5, 2);
                        var b = (StatementList) get_arg(5, 4);
                        var c = (string) get_arg(5, 0);
                        var d = sa.MakePattern(a, b, c);
                        pop_stack(5);
                        return stack_top().gotof(4, d);
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// Same as gotof_5, except that the Cond leads to state_10, which tracks an unnamed
        /// pattern.
        /// </summary>
        private bool gotof_9(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 1)
            {
                return push_stack(state_10, gotof_10, v);
            }
            if (a == 3)
            {
                return push_stack(state_14, gotof_14, v);
            }
            return false;
        }

        /// <summary>
        /// Same shift choices as state_5: the condition of an unnamed pattern starts with Doller or
        /// Ident.
        /// </summary>
        private bool state_9(Token token, object val)
        {
            switch (token)
            {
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
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_10(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Only the closing bracket is allowed after an unnamed pattern's condition.
        /// </summary>
        private bool state_10(Token token, object val)
        {
            switch (token)
            {
                case Token.CBracket:
                    {
                        push_stack(state_11, gotof_11, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// Same targets as gotof_7, except that a finished block goes to state_12, which builds the
        /// unnamed pattern.
        /// </summary>
        private bool gotof_11(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 8)
            {
                return push_stack(state_12, gotof_12, v);
            }
            if (a == 7)
            {
                return push_stack(state_23, gotof_23, v);
            }
            if (a == 3)
            {
                return push_stack(state_26, gotof_26, v);
            }
            return false;
        }

        private bool state_11(Token token, object val)
        {
            switch (token)
            {
                case Token.Break:
                    {
                        push_stack(state_47, gotof_47, val);
                        return false;
                    }
                case Token.Call:
                    {
                        push_stack(state_51, gotof_51, val);
                        return false;
                    }
                case Token.Continue:
                    {
                        push_stack(state_49, gotof_49, val);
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
                case Token.If:
                    {
                        push_stack(state_30, gotof_30, val);
                        return false;
                    }
                case Token.OBrace:
                    {
                        push_stack(state_19, gotof_19, val);
                        return false;
                    }
                case Token.Repeat:
                    {
                        push_stack(state_37, gotof_37, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_12(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Reduces the 4 frames [ Cond ] Block into a Pattern with no name. The Cond is at index 1
        /// and the block at 3, and MakePattern gets two arguments instead of three.
        /// </summary>
        private bool state_12(Token token, object val)
        {
            switch (token)
            {
                case Token.eof:
                    {
                        // The lookahead is again eof, Ident or OBracket, which end one pattern and
                        // may start the next.
                        var a = (Cond) get_arg(4, 1);
                        var b = (StatementList) get_arg(4, 3);
                        var c = sa.MakePattern(a, b);
                        pop_stack(4);
                        return stack_top().gotof(4, c);
                    }
                case Token.Ident:
                    {
                        var a = (Cond) get_arg(4, 1);
                        var b = (StatementList) get_arg(4, 3);
                        var c = sa.MakePattern(a, b);
                        pop_stack(4);
                        return stack_top().gotof(4, c);
                    }
                case Token.OBracket:
                    {
                        var a = (Cond) get_arg(4, 1);
                        var b = (StatementList) get_arg(4, 3);
                        var c = sa.MakePattern(a, b);
                        pop_stack(4);
                        return stack_top().gotof(4, c);
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// A third condition context, like gotof_5 and gotof_9, whose finished Cond moves to
        /// state_54.
        /// </summary>
        private bool gotof_13(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 1)
            {
                return push_stack(state_54, gotof_54, v);
            }
            if (a == 3)
            {
                return push_stack(state_14, gotof_14, v);
            }
            return false;
        }

        private bool state_13(Token token, object val)
        {
            switch (token)
            {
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
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_14(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Reduces a lone LValue to a Cond, but only when the closing bracket follows. The bracket
        /// is not consumed here; it is re-dispatched on the state reached by goto 1.
        /// </summary>
        private bool state_14(Token token, object val)
        {
            switch (token)
            {
                case Token.CBracket:
                    {
                        // Pops the single LValue frame; the goto is taken from whichever condition
                        // context (5, 9 or 13) sits below it.
                        var a = (LValue) get_arg(1, 0);
                        var b = sa.MakeCond(a);
                        pop_stack(1);
                        return stack_top().gotof(1, b);
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// States 15 to 18 share one shift table and differ only in where a finished block
        /// (nonterminal 8) goes: 33, 35, 38 or 45. Statements (7) and LValues (3) take the same
        /// targets as in state_7.
        /// </summary>
        private bool gotof_15(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 8)
            {
                return push_stack(state_33, gotof_33, v);
            }
            if (a == 7)
            {
                return push_stack(state_23, gotof_23, v);
            }
            if (a == 3)
            {
                return push_stack(state_26, gotof_26, v);
            }
            return false;
        }

        private bool state_15(Token token, object val)
        {
            switch (token)
            {
                case Token.Break:
                    {
                        push_stack(state_47, gotof_47, val);
                        return false;
                    }
                case Token.Call:
                    {
                        push_stack(state_51, gotof_51, val);
                        return false;
                    }
                case Token.Continue:
                    {
                        push_stack(state_49, gotof_49, val);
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
                case Token.If:
                    {
                        push_stack(state_30, gotof_30, val);
                        return false;
                    }
                case Token.OBrace:
                    {
                        push_stack(state_19, gotof_19, val);
                        return false;
                    }
                case Token.Repeat:
                    {
                        push_stack(state_37, gotof_37, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// Same table as gotof_15, except that a block leads to state_35.
        /// </summary>
        private bool gotof_16(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 8)
            {
                return push_stack(state_35, gotof_35, v);
            }
            if (a == 7)
            {
                return push_stack(state_23, gotof_23, v);
            }
            if (a == 3)
            {
                return push_stack(state_26, gotof_26, v);
            }
            return false;
        }

        private bool state_16(Token token, object val)
        {
            switch (token)
            {
                case Token.Break:
                    {
                        push_stack(state_47, gotof_47, val);
                        return false;
                    }
                case Token.Call:
                    {
                        push_stack(state_51, gotof_51, val);
                        return false;
                    }
                case Token.Continue:
                    {
                        push_stack(state_49, gotof_49, val);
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
                case Token.If:
                    {
                        push_stack(state_30, gotof_30, val);
                        return false;
                    }
                case Token.OBrace:
                    {
                        push_stack(state_19, gotof_19, val);
                        return false;
                    }
                case Token.Repeat:
                    {
                        push_stack(state_37, gotof_37, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// Same table as gotof_15, except that a block leads to state_38.
        /// </summary>
        private bool gotof_17(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 8)
            {
                return push_stack(state_38, gotof_38, v);
            }
            if (a == 7)
            {
                return push_stack(state_23, gotof_23, v);
            }
            if (a == 3)
            {
                return push_stack(state_26, gotof_26, v);
            }
            return false;
        }

        private bool state_17(Token token, object val)
        {
            switch (token)
            {
                case Token.Break:
                    {
                        push_stack(state_47, gotof_47, val);
                        return false;
                    }
                case Token.Call:
                    {
                        push_stack(state_51, gotof_51, val);
                        return false;
                    }
                case Token.Continue:
                    {
                        push_stack(state_49, gotof_49, val);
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
                case Token.If:
                    {
                        push_stack(state_30, gotof_30, val);
                        return false;
                    }
                case Token.OBrace:
                    {
                        push_stack(state_19, gotof_19, val);
                        return false;
                    }
                case Token.Repeat:
                    {
                        push_stack(state_37, gotof_37, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// Same table as gotof_15, except that a block leads to state_45.
        /// </summary>
        private bool gotof_18(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 8)
            {
                return push_stack(state_45, gotof_45, v);
            }
            if (a == 7)
            {
                return push_stack(state_23, gotof_23, v);
            }
            if (a == 3)
            {
                return push_stack(state_26, gotof_26, v);
            }
            return false;
        }

        private bool state_18(Token token, object val)
        {
            switch (token)
            {
                case Token.Break:
                    {
                        push_stack(state_47, gotof_47, val);
                        return false;
                    }
                case Token.Call:
                    {
                        push_stack(state_51, gotof_51, val);
                        return false;
                    }
                case Token.Continue:
                    {
                        push_stack(state_49, gotof_49, val);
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
                case Token.If:
                    {
                        push_stack(state_30, gotof_30, val);
                        return false;
                    }
                case Token.OBrace:
                    {
                        push_stack(state_19, gotof_19, val);
                        return false;
                    }
                case Token.Repeat:
                    {
                        push_stack(state_37, gotof_37, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// Inside an open brace, a StatementList (9) moves to state_21 to collect more statements,
        /// and a first Statement (7) moves to state_24, not state_23, so inside braces it is not
        /// wrapped directly as a block.
        /// </summary>
        private bool gotof_19(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 9)
            {
                return push_stack(state_21, gotof_21, v);
            }
            if (a == 7)
            {
                return push_stack(state_24, gotof_24, v);
            }
            if (a == 3)
            {
                return push_stack(state_26, gotof_26, v);
            }
            return false;
        }

        /// <summary>
        /// After OBrace, the same statement-starting tokens as state_7 are accepted, plus CBrace
        /// for an empty pair of braces.
        /// </summary>
        private bool state_19(Token token, object val)
        {
            switch (token)
            {
                case Token.Break:
                    {
                        push_stack(state_47, gotof_47, val);
                        return false;
                    }
                // Shifting CBrace straight away leaves two frames, { and }, which state_20 reduces
                // to a blank statement.
                case Token.CBrace:
                    {
                        push_stack(state_20, gotof_20, val);
                        return false;
                    }
                case Token.Call:
                    {
                        push_stack(state_51, gotof_51, val);
                        return false;
                    }
                case Token.Continue:
                    {
                        push_stack(state_49, gotof_49, val);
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
                case Token.If:
                    {
                        push_stack(state_30, gotof_30, val);
                        return false;
                    }
                case Token.Repeat:
                    {
                        push_stack(state_37, gotof_37, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_20(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Reduces an empty brace pair to a blank statement with nonterminal 8. Its lookahead set,
        /// eof, Else, Ident, OBracket and Semicolon, is also used by state_22 and state_23, the
        /// other two reductions to 8.
        /// </summary>
        private bool state_20(Token token, object val)
        {
            switch (token)
            {
                // Neither brace value is read; both frames are simply popped.
                case Token.eof:
                    {
                        var a = sa.MakeBlankStatement();
                        pop_stack(2);
                        return stack_top().gotof(8, a);
                    }
                case Token.Else:
                    {
                        var a = sa.MakeBlankStatement();
                        pop_stack(2);
                        return stack_top().gotof(8, a);
                    }
                case Token.Ident:
                    {
                        var a = sa.MakeBlankStatement();
                        pop_stack(2);
                        return stack_top().gotof(8, a);
                    }
                case Token.OBracket:
                    {
                        var a = sa.MakeBlankStatement();
                        pop_stack(2);
                        return stack_top().gotof(8, a);
                    }
                case Token.Semicolon:
                    {
                        var a = sa.MakeBlankStatement();
                        pop_stack(2);
                        return stack_top().gotof(8, a);
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// After a StatementList inside braces, another Statement moves to state_25, and an LValue
        /// moves to state_26.
        /// </summary>
        private bool gotof_21(int nonterminal_index, object v)
        {
            var a = nonterminal_index;
            if (a == 3)
            {
                return push_stack(state_26, gotof_26, v);
            }
            if (a == 7)
            {
                return push_stack(state_25, gotof_25, v);
            }
            return false;
        }

        /// <summary>
        /// Either continues the list with another statement-starting token or closes it with
        /// CBrace, which is shifted to state_22.
        /// </summary>
        private bool state_21(Token token, object val)
        {
            switch (token)
            {
                case Token.Break:
                    {
                        push_stack(state_47, gotof_47, val);
                        return false;
                    }
                case Token.CBrace:
                    {
                        push_stack(state_22, gotof_22, val);
                        return false;
                    }
                case Token.Call:
                    {
                        push_stack(state_51, gotof_51, val);
                        return false;
                    }
                case Token.Continue:
                    {
                        push_stack(state_49, gotof_49, val);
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
                case Token.If:
                    {
                        push_stack(state_30, gotof_30, val);
                        return false;
                    }
                case Token.Repeat:
                    {
                        push_stack(state_37, gotof_37, val);
                        return false;
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_22(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Reduces the 3 frames { StatementList } into a block, using the same lookahead set as
        /// state_20.
        /// </summary>
        private bool state_22(Token token, object val)
        {
            switch (token)
            {
                case Token.eof:
                    {
                        // The list is the middle frame, index 1; the brace frames at 0 and 2 are
                        // ignored.
                        var a = (StatementList) get_arg(3, 1);
                        var b = sa.ListToBlock(a);
                        pop_stack(3);
                        return stack_top().gotof(8, b);
                    }
                case Token.Else:
                    {
                        var a = (StatementList) get_arg(3, 1);
                        var b = sa.ListToBlock(a);
                        pop_stack(3);
                        return stack_top().gotof(8, b);
                    }
                case Token.Ident:
                    {
                        var a = (StatementList) get_arg(3, 1);
                        var b = sa.ListToBlock(a);
                        pop_stack(3);
                        return stack_top().gotof(8, b);
                    }
                case Token.OBracket:
                    {
                        var a = (StatementList) get_arg(3, 1);
                        var b = sa.ListToBlock(a);
                        pop_stack(3);
                        return stack_top().gotof(8, b);
                    }
                case Token.Semicolon:
                    {
                        var a = (StatementList) get_arg(3, 1);
                        var b = sa.ListToBlock(a);
                        pop_stack(3);
                        return stack_top().gotof(8, b);
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        private bool gotof_23(int nonterminal_index, object v)
        {
            return true;
        }

        /// <summary>
        /// Wraps a single Statement as a block so every body reaches goto 8 as the same kind of
        /// value. The wrapped block is then handled by the owning context, such as state_8 or
        /// state_12.
        /// </summary>
        private bool state_23(Token token, object val)
        {
            switch (token)
            {
                case Token.eof:
                    {
                        // Pops just the statement's frame. For example, under state_7 the goto 8
                        // then pushes state_8, which completes a named pattern.
                        var a = (Statement) get_arg(1, 0);
                        var b = sa.StatementToBlock(a);
                        pop_stack(1);
                        return stack_top().gotof(8, b);
                    }
                case Token.Else:
                    {
                        var a = (Statement) get_arg(1, 0);
                        var b = sa.StatementToBlock(a);
                        pop_stack(1);
                        return stack_top().gotof(8, b);
                    }
                case Token.Ident:
                    {
                        var a = (Statement) get_arg(1, 0);
                        var b = sa.StatementToBlock(a);
                        pop_stack(1);
                        return stack_top().gotof(8, b);
                    }
                case Token.OBracket:
                    {
                        var a = (Statement) get_arg(1, 0);
                        var b = sa.StatementToBlock(a);
                        pop_stack(1);
                        return stack_top().gotof(8, b);
                    }
                case Token.Semicolon:
                    {
                        var a = (Statement) get_arg(1, 0);
                        var b = sa.StatementToBlock(a);
                        pop_stack(1);
                        return stack_top().gotof(8, b);
                    }
                default:
                    {
                        sa.syntax_error();
                        error = true;
                        return false;
                    }
            }
        }

        /// <summary>
        /// This frame is only ever popped by a reduction, so, like the other pop-only states, its
        /// goto returns true and pushes nothing.
        /// </summary>
        private bool gotof_24(int nonterminal_index, object v)
        {
            return true;
        }
    }
}
