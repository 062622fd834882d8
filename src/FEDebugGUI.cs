/*
 * Shows or hides a debug panel. Visibility is static, so it carries over to new instances, and the
 * bound list is refreshed each time the panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class FEDebugGUI : MonoBehaviour 
{
	public static bool visible = false;
	public GameObject visiblilityObject;

	public BindUGUIList list; 

	void Start()
	{
		visiblilityObject.SetActive(visible);
	}

	public void ToggleVisibility()
	{
		visible = !visible;
		if(visible)
			list.UpdateList(true);
		visiblilityObject.SetActive(visible);
	}
	
}
