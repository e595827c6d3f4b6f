// Stand-in for the Boo runtime that the UnityScript compiler links (tutorial.cs was compiled from
// UnityScript): the one operator that it calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// joins the two operands as text
		public static string op_Addition(object a, object b)
		{
			return string.Concat(a, b);
		}
	}
}
