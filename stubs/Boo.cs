// A stand-in for Boo's runtime: only the one helper that the converted scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's + on a string and any value: the two joined as text.
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
