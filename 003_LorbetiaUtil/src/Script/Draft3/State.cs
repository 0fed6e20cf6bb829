/*
 * Declares a holder for name indices, a variable array and an object stack, none of them assigned.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorbetia.Util.Script.Draft3
{
    public class State
    {
        Dictionary<string, int> Indices;
        object[] Variables;
        Stack<object> Stack;
    }
}
