// Stand-in for the Unity engine: the UnityScript and Boo runtime helpers that the scripts call.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly ArrayList elementos;
		public Array (IEnumerable valores) { elementos = new ArrayList (); foreach (object v in valores) elementos.Add (v); }
		public System.Array ToBuiltin (System.Type tipo) { return elementos.ToArray (tipo); }
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator (object o) { return ((IEnumerable)o).GetEnumerator (); }
		public static void Update (IEnumerator e, object valor) {}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce (object valor, System.Type tipo) { return tipo.IsInstanceOfType (valor) ? valor : System.Convert.ChangeType (valor, tipo); }
		public static string op_Addition (string a, string b) { return a + b; }
	}
}
