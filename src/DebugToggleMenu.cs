/*
 * On click, shows the assigned menu and hides this object's parent, so the menu holding this
 * button closes.
 */
using UnityEngine;

public class DebugToggleMenu : MonoBehaviour {
	
	public GameObject m_OtherMenu;
	
	void OnClick()
	{
		m_OtherMenu.SetActive(true);
		transform.parent.gameObject.SetActive(false);
	}
}
