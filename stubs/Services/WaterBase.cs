// Stand-in for the standard assets' water base component (UnityStandardAssets.Water.WaterBase):
// the water scripts only require it, so it is an empty component.
using UnityEngine;

namespace UnityStandardAssets.Water
{
	public class WaterBase : MonoBehaviour { }
}
