// Stand-in for the Boo runtime's RuntimeServices (Boo.Lang is not served by NuGet): the one operator
// the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}
