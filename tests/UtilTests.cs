/*
 * Pins the behaviour of the Lorbetia.Util helpers with literal inputs and expected outputs. These
 * cover the string extensions for escaping, tokenizing and line/column lookup, and the
 * Token<T>.Split enumerator. They also cover Thermo's colour mapping, Pool<T>, DisposeStack,
 * Struct<T>, Property<T> and GameTimer pacing. Each test builds its own objects.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorbetia.Util;
using Xunit;

namespace Lorbetia.Tests
{
    public class StringHelperTests
    {
        [Fact]
        public void EscapeAndUnescapeRoundTripBackslashesAndControls()
        {
            // The string holds a, a backslash, n, a tab, b, CR, LF and VT. Escape doubles the
            // backslash and writes each control character as a two-character sequence, which
            // Unescape reverses.
            var text = "a\\n\tb\r\n\v";
            Assert.Equal(@"a\\n\tb\r\n\v", text.Escape());
            Assert.Equal(text, text.Escape().Unescape());
            // An escaped backslash followed by n stays a backslash and an n.
            Assert.Equal(@"\n", @"\\n".Unescape());
        }

        [Fact]
        public void ReadTokenSplitsWordsNumbersQuotesAndSymbols()
        {
            // Leading spaces are skipped. "12.5.3" splits into "12.5" and ".3", and ".5.3" into
            // ".5" and ".3". The quoted token keeps its quotes and inner space, and "+" is a token
            // of its own.
            var src = "  ab1 12.5.3 .5.3 \"x y\"+";
            int p = 0;
            var tokens = new List<string>();
            string t;
            while ((t = src.ReadToken(ref p)) != null) tokens.Add(t);
            Assert.Equal(new[] { "ab1", "12.5", ".3", ".5", ".3", "\"x y\"", "+" }, tokens);
            // After the last token, ReadToken returns null and leaves p at the end of the string.
            Assert.Equal(src.Length, p);
        }

        [Fact]
        public void IndexToLineColumnCountsCrLfOnce()
        {
            // Index 5 of "ab\r\ncd" is 'd'. Line and column are 1-based, and the CR LF pair counts
            // as one break, which gives (2, 2).
            Assert.Equal(Tuple.Create(2, 2), "ab\r\ncd".IndexToLineColumn(5));
            Assert.Equal(Tuple.Create(1, 3), "abc".IndexToLineColumn(2));
            Assert.Equal(Tuple.Create(3, 1), "a\nb\nc".IndexToLineColumn(4));
            // An LF before a later CR is a break of its own.
            Assert.Equal(Tuple.Create(4, 1), "a\nb\nc\r\nd".IndexToLineColumn(7));
        }
    }

    public class TokenTests
    {
        [Fact]
        public void SplitTriesPatternsInOrderThenFallsBackAndEndsWithNull()
        {
            // "^==" is listed before "^=", so "==" becomes one token tagged 1 and not two "="
            // tokens. Words that match no pattern get tag 0.
            var dic = new Dictionary<string, int> { { "^==", 1 }, { "^=", 2 } };
            var e = Token<int>.Split("a == = 3", dic);
            var list = new List<Token<int>>();
            while (e.MoveNext()) list.Add(e.Current);
            Assert.Null(list[list.Count - 1]);
            Assert.Equal(new[] { "a", "==", "=", "3" }, list.GetRange(0, 4).ConvertAll(x => x.Word));
            Assert.Equal(new[] { 0, 1, 2, 0 }, list.GetRange(0, 4).ConvertAll(x => x.Tag));
            // Index is the token's start: in "a == = 3", "==" starts at 2.
            Assert.Equal(2, list[1].Index);

            // A fallback token gets its start too, and a number starting with '.' ends at the next '.'.
            e = Token<int>.Split("x == 3 =y .5.3", new Dictionary<string, int> { { "^==", 1 }, { "^=", 2 }, { "^[0-9]+", 3 } });
            // In "x == 3 =y", 'y' sits at position 8, directly after '=' with no space.
            list.Clear();
            while (e.MoveNext() && e.Current != null) list.Add(e.Current);
            Assert.Equal(new[] { "x", "==", "3", "=", "y", ".5", ".3" }, list.ConvertAll(x => x.Word));
            Assert.Equal(8, list[4].Index);

            // A pattern counts only where it matches at the current position, and never when it
            // matches nothing there.
            e = Token<int>.Split("a = b", new Dictionary<string, int> { { "[0-9]*", 1 }, { "=", 2 } });
            list.Clear();
            for (int i = 0; i < 5 && e.MoveNext() && e.Current != null; i++) list.Add(e.Current);
            Assert.Equal(new[] { "a", "=", "b" }, list.ConvertAll(x => x.Word));
            Assert.Equal(new[] { 0, 2, 0 }, list.ConvertAll(x => x.Tag));
        }
    }

    public class ThermoTests
    {
        [Fact]
        public void BandsRampOneChannelEach()
        {
            // GetInt returns the packed ARGB value, here equal to black's ToArgb() at 0.0.
            Assert.Equal(System.Drawing.Color.FromArgb(0, 0, 0).ToArgb(), Thermo.GetInt(0.0));
            Assert.Equal(System.Drawing.Color.FromArgb(127, 255, 0), Thermo.GetColor(0.5));
            Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 255), Thermo.GetColor(1.0));
            Assert.Equal(System.Drawing.Color.FromArgb(0, 255, 255), Thermo.GetColor(2 / 7.0));
        }

        [Fact]
        public void OutOfRangeThrows()
        {
            // Values below 0 and above 1 throw, and so does NaN.
            Assert.Throws<ArgumentException>(() => Thermo.GetSimpleColor(-0.5));
            Assert.Throws<ArgumentException>(() => Thermo.GetColor(1.1));
            Assert.Throws<ArgumentException>(() => Thermo.GetColor(double.NaN));
        }
    }

    public class PoolTests
    {
        class Item { public bool Done; }

        [Fact]
        public void GetTakesFromPoolAndRepositoryReturnsMatches()
        {
            // The pool starts with two items, so a third Get without create returns null.
            var pool = new Pool<Item>(2);
            var a = pool.Get();
            var b = pool.Get();
            Assert.NotNull(b);
            Assert.Null(pool.Get());
            Assert.Equal(2, pool.Actives.Count);

            a.Done = true;
            // Repository takes the items matching the predicate out of Actives; the next Get(true)
            // then hands back a instead of making a new item.
            pool.Repository(x => x.Done);
            Assert.Equal(new[] { b }, pool.Actives);
            Assert.Same(a, pool.Get(true));
        }

        [Fact]
        public void GetWithCreateMakesNewOnlyWhenEmpty()
        {
            // An empty pool returns null from Get(false) and creates an item only for Get(true).
            var pool = new Pool<Item>();
            Assert.Null(pool.Get(false));
            var made = pool.Get(true);
            Assert.NotNull(made);
            Assert.Single(pool.Actives);

            // One taken from a non-empty pool is active too.
            pool = new Pool<Item>(1);
            Assert.Same(pool.Get(true), pool.Actives[0]);
        }
    }

    public class DisposeStackTests
    {
        class Recorder : IDisposable
        {
            public List<string> Log; public string Name;
            public void Dispose() { Log.Add(Name); }
        }

        [Fact]
        public void DisposesLastAddedFirstAndSkipsRemoved()
        {
            var log = new List<string>();
            var stack = new DisposeStack();
            // The Disposing event fires before any item is disposed. Items are then disposed from
            // the last added to the first, and b, which was removed, is never disposed.
            stack.Disposing += (s, e) => log.Add("event");
            var b = new Recorder { Log = log, Name = "b" };
            stack.Add(new Recorder { Log = log, Name = "a" });
            stack.Add(b);
            stack.Add(new Recorder { Log = log, Name = "c" });
            stack.Remove(b);
            Assert.False(stack.Disposed);
            stack.Dispose();
            Assert.Equal(new[] { "event", "c", "a" }, log);
            Assert.True(stack.Disposed);
        }
    }

    public class StructTests
    {
        [Fact]
        public void ADefaultReferenceValueIsReportedWithoutThrowing()
        {
            Assert.True(default(Struct<string>).Initialized);
        }
    }

    public class PropertyTests
    {
        [Fact]
        public void GetterOnlyRefusesSetAndNullGetterThrows()
        {
            // With only a getter, the explicit cast reads through it, and setting Value throws.
            var p = new Property<int>(() => 5);
            Assert.Equal(5, (int)p);
            Assert.Throws<InvalidOperationException>(() => p.Value = 1);
            Assert.Throws<ArgumentNullException>(() => new Property<int>(null));
        }

        [Fact]
        public void ExplicitConversionKeepsItsOwnCopy()
        {
            int v = 3;
            // v is an int, so the property holds its own copy and assigning Value leaves v at 3.
            var p = (Property<int>)v;
            p.Value = 7;
            Assert.Equal(7, p.Value);
            Assert.Equal(3, v);
        }
    }

    public class GameTimerTests
    {
        [Fact]
        public void WaitPacesFramesAndReportsLateFrames()
        {
            var timer = new GameTimer(50);
            // UpdateStartPoint sets the reference point that the following Wait calls pace from.
            timer.UpdateStartPoint();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.True(timer.Wait() > 0);
            Assert.True(timer.Wait() > 0);
            Assert.InRange(watch.ElapsedMilliseconds, 38, 200);

            // Sleeping 60 ms makes the next frame late, so Wait returns a negative value.
            Thread.Sleep(60);
            Assert.True(timer.Wait() < 0);
        }
    }
}
