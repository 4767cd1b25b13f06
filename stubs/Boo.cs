// Stand-in for the Boo and UnityScript runtimes that the UnityScript compiler's output calls: RuntimeServices and Array.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) => Convert.ToInt32(value);

		public static string op_Addition(string left, object right) => left + right;

		public static object Coerce(object value, Type toType) => toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}

namespace UnityScript.Lang
{
	// UnityScript's Array: a list of any values.
	public class Array : CollectionBase
	{
		public Array(params object[] items) => InnerList.AddRange(items);

		public object this[int index] { get => InnerList[index]; set => InnerList[index] = value; }

		public int length => Count;

		public void Add(object value) => InnerList.Add(value);

		public void clear() => Clear();
	}
}
