// Stand-in for Unity's script runtime (UnityScript.Lang.Array, Boo.Lang.Runtime.RuntimeServices),
// which no registry serves: only the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		// An index set past the end grows the array, as in UnityScript.
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		// Orders the entries ascending.
		public void sort()
		{
			items.Sort(Comparer<object>.Default);
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value)
		{
			return (int)value;
		}
	}
}
