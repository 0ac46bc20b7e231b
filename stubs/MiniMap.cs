// Stand-in for the minimap plug-in: it holds its target and its items' hidden state.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject Target;

	public void SetTarget (GameObject target)
	{
		Target = target;
	}
}

public class bl_MiniMapItem : MonoBehaviour
{
	public bool hidden;

	public void HideItem ()
	{
		hidden = true;
	}
}
