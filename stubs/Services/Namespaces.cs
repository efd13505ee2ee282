// Stand-ins for the Facebook SDK (Facebook.Unity) and Unity's assertion library
// (UnityEngine.Assertions): the scripts only name them in a using, so each holds one empty type.
namespace Facebook.Unity
{
	public static class FB { }
}

namespace UnityEngine.Assertions
{
	public static class Assert { }
}
