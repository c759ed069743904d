// Stand-in for outside code that the scripts name and no registry serves:
// UnityStandardAssets.CrossPlatformInput, the Unity standard assets' input namespace (KeysSetter
// only names it).
namespace UnityStandardAssets.CrossPlatformInput
{
	internal static class Namespace { }
}
