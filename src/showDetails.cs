/*
 * ShowMe counts its calls, opens the game details page alone on every 40th call and then resets
 * the count; HideMe closes the current page.
 */
using UnityEngine;

public class showDetails : MonoBehaviour 
{
	int callCount;
	// Use this for initialization
	void Start ()
	{
	}
	
	public void ShowMe()
	{
        callCount++;
		if(callCount >= 40)
		{
		    UIManager.instance.ShowPage(PageType.gameDetails, ShowType.Alone);
             callCount = 0;
		}
	}

	public void HideMe ()
	{
        UIManager.instance.HideCurrentPage();
    }
}
