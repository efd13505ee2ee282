// Stand-in for the Unity Ads SDK's readiness check (UnityEngine.Advertisements). There is no ad
// network here: no ad is ever ready unless a test's own call sets one ready (only the tests
// see the internal flag).
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool ready;
		public static bool IsReady () => ready;
	}
}
