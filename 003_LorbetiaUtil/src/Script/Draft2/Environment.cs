/*
 * Runs a small stack-based script machine in continuation style. Each IOperation's Eval works
 * against an Environment and then pushes its successor's Eval onto Callstack as an Opecode,
 * instead of calling it. Values travel on the current EnvironmentBlock's Stack as ValueHandler
 * instances. Names resolve through a chain of blocks, from the innermost outward. BlockOperation
 * opens a child block, queues its own EvalEnd beneath the inner chain, and on exit passes results
 * to the outer stack. A ValueHandler holds a replaceable IValue, so a handler shared between
 * blocks, stacks and the exported Symbols table sees every store made through it.
 */
using System;
using System.Collections.Generic;

namespace Lorbetia.Util.Script.Draft2
{
    public static class Operation
    {
        /// <summary>
        /// Hands control straight to Next. When Next is null, a null Opecode is pushed in its
        /// place; the other operations here read Next.Eval without that check, and doing so on a
        /// null Next throws NullReferenceException.
        /// </summary>
        public class NoOperation : IOperation
        {
            public OpResult Eval(Environment env)
            {
                env.Callstack.Push(Next != null ? new Opecode(Next.Eval) : null);
                return OpResult.Continue;
            }

            public IOperation Next
            {
                get;set;
            }
        }

        /// <summary>
        /// Eval pushes nothing onto Callstack, so no successor is queued from this operation, and
        /// Next always reads null.
        /// </summary>
        public class BreakOperation : IOperation
        {
            public OpResult Eval(Environment env)
            {
                return OpResult.Continue;
            }

            public IOperation Next
            {
                get
                {
                    return null;
                }

                set
                {
                    throw new NotImplementedException();
                }
            }
        }

        public class BlockOperation : IOperation
        {
            /// <summary>
            /// The child block's Parent is the block that is current at entry, so names used inside
            /// Inner fall back to the enclosing scopes. EvalEnd is pushed before Inner.Eval, which
            /// leaves it underneath on Callstack and queues it to follow the inner chain.
            /// </summary>
            public OpResult Eval(Environment env)
            {
                env.Blockstack.Push(new EnvironmentBlock(env.Current));
                env.Callstack.Push((Opecode)this.EvalEnd);
                env.Callstack.Push(Inner.Eval);
                return OpResult.Continue;
            }
            public IOperation Next { get; set; }

            /// <summary>
            /// ret is kept as ReturnDataCount and given to XCopy when the block ends.
            /// </summary>
            public BlockOperation(IOperation inner, int ret)
            {
                Inner = inner;
                ReturnDataCount = ret;
            }
            /// <summary>
            /// The pop has to come first: env.Current reads Blockstack.Top, so after the pop it
            /// names the enclosing block, which is where XCopy sends the results. Next must be set
            /// here, because Next.Eval on a null Next throws.
            /// </summary>
            public OpResult EvalEnd(Environment env)
            {
                var block = env.Blockstack.Pop();
                // The handlers it shares with outer stacks and exports must outlive it.
                GC.SuppressFinalize(block);
                block.Stack.XCopy(env.Current.Stack, this.ReturnDataCount);
                env.Callstack.Push(Next.Eval);
                return OpResult.Continue;
            }

            public IOperation Inner { get; protected set; }
            public int ReturnDataCount
            {
                get;
                private set;
            }
        }
        public class LoadOperation : IOperation
        {
            string symbol = null;
            /// <summary>
            /// A null sym makes Eval take the name from the value stack at run time instead of
            /// using a fixed one.
            /// </summary>
            public LoadOperation(string sym)
            {
                symbol = sym;
            }
            public OpResult Eval(Environment env)
            {
                ValueHandler val;
                // With no fixed symbol, the name is popped first and must hold a string, because
                // As<string> returns null for anything else.
                var sym = symbol ?? env.Current.Stack.Pop().As<string>().ValT;
                // An unknown name is created as a null-valued handler in the current block, not in
                // the root. For example, loading x inside a BlockOperation, when x is defined
                // nowhere, adds x to that block, so only it and blocks opened inside it find x by
                // name.
                if (!env.Current.FindSymbol(sym, out val))
                {
                    val = new ValueHandler() { Value = null };
                    // Add cannot meet an existing key here, because FindSymbol has already
                    // searched this block.
                    env.Current.Symbols.Add(sym, val);
                }
                // The handler itself is pushed, not its Value, so a later store to the same name
                // changes what this stack entry reads.
                env.Current.Stack.Push(val);
                env.Callstack.Push(Next.Eval);
                return OpResult.Continue;
            }

            public IOperation Next { get; set; }
        }
        public class StoreOperation : IOperation
        {
            string symbol = null;
            public StoreOperation(string sym)
            {
                symbol = sym;
            }

            public OpResult Eval(Environment env)
            {
                // The pop order fixes the stack layout: with no fixed symbol, the name must be on
                // top and the value just beneath it.
                var sym = symbol ?? env.Current.Stack.Pop().As<string>().ValT;
                var val = env.Current.Stack.Pop();

                // A name found in any enclosing block is updated in place there, so a store does
                // not shadow an outer variable. Only a name unknown everywhere is created in the
                // current block, through the indexer, which cannot hit a duplicate key.
                var entry = env.Current.FindSymbol(sym);
                if (entry == null)
                {
                    // A new handler is created and only the IValue reference is moved into it, so
                    // the popped handler and the variable remain separate handlers.
                    env.Current.Symbols[sym] = new ValueHandler() { Value = val.Value };
                }
                else
                {
                    entry.Value = val.Value;
                }
                env.Callstack.Push(Next.Eval);
                return OpResult.Continue;
            }

            public IOperation Next { get; set; }
        }
        public class ExportOperation : IOperation
        {
            string symbol = null;
            public ExportOperation(string sym)
            {
                symbol = sym;
            }

            /// <summary>
            /// Finds or creates the handler exactly as LoadOperation does, then places that same
            /// handler in env.Symbols. Stores to the name inside its block therefore stay visible
            /// through the exported table, and exporting the name again replaces the earlier entry.
            /// </summary>
            public OpResult Eval(Environment env)
            {
                ValueHandler val;
                if (!env.Current.FindSymbol(symbol, out val))
                {
                    val = new ValueHandler() { Value = null };
                    env.Current.Symbols.Add(symbol, val);
                }
                env.Symbols[symbol] = val;
                env.Callstack.Push(Next.Eval);
                return OpResult.Continue;
            }

            public IOperation Next { get; set; }
        }
        public class ValueLoadOperator<T>
            : IOperation
            where T : class
        {
            /// <summary>
            /// Each evaluation pushes a fresh handler and a fresh Value&lt;T&gt; around the same
            /// Val reference, so replacing the Value of one pushed handler leaves later pushes
            /// unaffected.
            /// </summary>
            public OpResult Eval(Environment env)
            {
                env.Current.Stack.Push(new ValueHandler()
                {
                    Value = new Value<T>(this.Val),
                });
                env.Callstack.Push(Next.Eval);
                return OpResult.Continue;
            }

            public IOperation Next
            {
                get; set;
            }

            public T Val
            {
                get; set;
            }

            public ValueLoadOperator(T v)
            {
                Val = v;
            }
        }
    }

    /// <summary>
    /// Per-run state: Callstack holds pending Opecode steps, Blockstack holds nested scopes with
    /// Current on top, and Symbols holds the handlers placed there by ExportOperation.
    /// </summary>
    public class Environment
    {
        public List<Environment> Threads { get; private set; }
        public ListStack<Opecode> Callstack { get; private set; }
        public ListStack<EnvironmentBlock> Blockstack { get; private set; }
        public Dictionary<string, ValueHandler> Symbols { get; private set; }

        public EnvironmentBlock Current { get { return Blockstack.Top; } }

        public Environment(Opecode entrypoint)
        {
            Threads = new List<Environment>();
            Callstack = new ListStack<Opecode>();
            Blockstack = new ListStack<EnvironmentBlock>();
            Symbols = new Dictionary<string, ValueHandler>();

            // A root block with no Parent is pushed, so Current is not null when the first step
            // runs, and every block opened through BlockOperation chains back to this root.
            Callstack.Push(entrypoint);
            Blockstack.Push(new EnvironmentBlock());
        }
    }

    public class EnvironmentBlock
    {
        public Dictionary<string, ValueHandler> Symbols { get; private set; }
        public ListStack<ValueHandler> Stack
        {
            get;
            private set;
        }
        public EnvironmentBlock Parent { get; private set; }
        public EnvironmentBlock()
            : this(null)
        { }

        public EnvironmentBlock(EnvironmentBlock p)
        {
            this.Symbols = new Dictionary<string, ValueHandler>();
            this.Stack = new ListStack<ValueHandler>();
            this.Parent = p;
        }

        /// <summary>
        /// Walks from this block through the Parent links and returns the first match, so an inner
        /// definition shadows an outer one. For example, if the root maps x to one handler and a
        /// child maps x to another, child.FindSymbol("x") returns the child's handler. TryGetValue
        /// sets val to null on a miss, so a search that runs past the root returns null.
        /// </summary>
        public ValueHandler FindSymbol(string symbol)
        {
            EnvironmentBlock tmp = this;
            ValueHandler val = null;
            while (tmp != null)
            {
                if (tmp.Symbols.TryGetValue(symbol, out val))
                    break;
                tmp = tmp.Parent;
            }
            return val;
        }
        public bool FindSymbol(string symbol, out ValueHandler val)
        {
            return (val = FindSymbol(symbol)) != null;
        }

        /// <summary>
        /// The finalizer nulls out every handler it holds, so a block whose handlers are shared
        /// with outer stacks or exports has its finalizer suppressed when it is popped.
        /// </summary>
        ~EnvironmentBlock()
        {
            foreach (var sym in Symbols.Values)
                sym.Value = null;
            foreach (var sym in Stack)
                sym.Value = null;
            Symbols.Clear();
            Stack.Clear();
        }
    }
    public class ValueHandler
    {
        public IValue Value { get; set; }
        public IValue<T> As<T>()
        {
            try
            {
                // When Value is not IValue<T>, its raw Val is cast and wrapped. A failed cast
                // returns null, and a null Value still throws. The wrapper does not own Val, so
                // its finalizer must not dispose it.
                var wrapped = this.Value as IValue<T>;
                if (wrapped == null) GC.SuppressFinalize(wrapped = new Value<T>((T)this.Value.Val));
                return wrapped;
            }
            catch (InvalidCastException)
            {
                return null;
            }
        }
        /// <summary>
        /// Checks only whether Value itself implements IValue&lt;T&gt;, while As&lt;T&gt; also
        /// converts a raw Val, so the two can disagree. For example, a Value&lt;object&gt; holding
        /// a string gives false for Is&lt;string&gt;() yet returns a wrapper from
        /// As&lt;string&gt;().
        /// </summary>
        public bool Is<T>()
        {
            return this.Value is IValue<T>;
        }

        /// <summary>
        /// True only when no IValue is held; an IValue whose Val is null still reports false.
        /// </summary>
        public bool IsNull
        {
            get
            {
                return Value == null;
            }
        }
    }
    /// <summary>
    /// Type reports the static T, not the runtime type of Val, so a Value&lt;object&gt; holding a
    /// string returns typeof(object).
    /// </summary>
    public class Value<T> : IValue<T>
    {
        public Type Type
        {
            get
            {
                return typeof(T);
            }
        }

        public virtual T Val
        {
            get; set;
        }

        public Value()
        { Val = default(T); }
        public Value(T v) { Val = v; }

        object IValue.Val { get { return Val; } }
        T IValue<T>.ValT { get { return Val; } }

        /// <summary>
        /// Finalization disposes Val when Val implements IDisposable, so a Value is treated as the
        /// owner of its Val.
        /// </summary>
        ~Value()
        {
            if (this.Val is IDisposable)
            {
                ((IDisposable)this.Val).Dispose();
            }
        }
    }

    public class Integer : Boxing<int>
    { }
    public class Number : Boxing<double>
    { }
}
