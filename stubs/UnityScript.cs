// Stand-in for the UnityScript and Boo runtime that compiled UnityScript files call: the
// UnityScript.Lang.Array list, UnityBuiltins.parseInt, UnityRuntimeServices' enumeration helpers
// and Boo's RuntimeServices (op_Addition), with the semantics the game's files rely on.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();

        public Array() { }
        public Array(params object[] values) { items.AddRange(values); }

        public int length { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public void push(object value) { items.Add(value); }
        public void Splice(int start, int deleteCount) { items.RemoveRange(start, System.Math.Min(deleteCount, items.Count - start)); }
        public IEnumerator GetEnumerator() { return items.ToArray().GetEnumerator(); }
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value) { return int.Parse(value); }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object collection) { return ((IEnumerable)collection).GetEnumerator(); }
        public static void Update(IEnumerator enumerator, object current) { }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object lhs, object rhs) { return "" + lhs + rhs; }
    }
}
