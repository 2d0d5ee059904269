// Stand-in for the UnityEngine.UI namespace, which some scripts import and none of them use.
namespace UnityEngine.UI
{
	internal static class Unused
	{
	}
}
