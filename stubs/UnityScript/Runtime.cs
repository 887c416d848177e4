// Stand-in for the UnityScript/Boo runtime helpers (not their code) that the decompiled scripts call:
// RuntimeServices' string joins and Coerce, UnityBuiltins' parseInt/parseFloat, and the Array class.
using System;
using System.Collections;


namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return string.Concat(a, b); }
		public static string op_Addition(string a, object b) { return string.Concat(a, b); }
		public static string op_Addition(object a, string b) { return string.Concat(a, b); }
		/// <summary>Converts value to type: as it is when it already is one, else through IConvertible.</summary>
		public static object Coerce(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, type);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value); }
		public static float parseFloat(string value) { return float.Parse(value); }
		public static float parseFloat(float value) { return value; }
	}

	/// <summary>UnityScript's growable, untyped array.</summary>
	public class Array : ArrayList { }
}
