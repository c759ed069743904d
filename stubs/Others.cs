// Stand-ins for outside code that the scripts name and no registry serves:
// - UnityStandardAssets.CrossPlatformInput, the Unity standard assets' input namespace (KeysSetter
//   only names it);
// - Boo.Lang.Runtime.RuntimeServices, Boo's runtime, of which the garage calls string concatenation.
namespace UnityStandardAssets.CrossPlatformInput
{
	internal static class Namespace { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}
