// Stand-in for the outside minimap asset's map item: a component whose icon HideItem() hides.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public bool hidden;
	public void HideItem () => hidden = true;
}
