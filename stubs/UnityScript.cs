// Stand-in for the UnityScript runtime: its Array, which the scripts use for their lists.
using System.Collections;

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
