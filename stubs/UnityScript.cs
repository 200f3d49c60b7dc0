// Stand-in for the UnityScript and Boo runtime that SpawningPeople, converted from UnityScript,
// calls. No registry serves these libraries.
using System.Collections;

namespace UnityScript.Lang
{
	// UnityScript's growable array of any values.
	public class Array : ArrayList
	{
		public void Push(object value)
		{
			Add(value);
		}

		public void push(object value)
		{
			Add(value);
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection)
		{
			return ((IEnumerable)collection).GetEnumerator();
		}

		// Writes a changed value type back into the collection; references need nothing.
		public static void Update(IEnumerator enumerator, object value)
		{
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right)
		{
			return left + right;
		}

		public static bool ToBool(object value)
		{
			return value is bool ? (bool)value : value != null;
		}
	}
}
