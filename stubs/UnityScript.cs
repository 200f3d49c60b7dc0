// Stand-in for the UnityScript runtime's Array, which SpawningPeople, converted from UnityScript,
// keeps its lists in. No registry serves this library.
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
	}
}
