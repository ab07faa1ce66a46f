/*
 * Both buttons close the current page and show the menu page alone.
 */
using UnityEngine;


public class Rate : MonoBehaviour
{
	public void OnRateClick()
	{
		UIManager.instance.HideCurrentPage();
		UIManager.instance.ShowPage(PageType.Menu,ShowType.Alone);
	}
	
	public void OnNotNowClick()
	{
		UIManager.instance.HideCurrentPage();
		UIManager.instance.ShowPage(PageType.Menu,ShowType.Alone);
	}
}
