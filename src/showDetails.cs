using UnityEngine;

public class showDetails : MonoBehaviour 
{
	int number;
	// Use this for initialization
	void Start ()
	{
	}
	
	/// <summary>
	/// Opens the details page on every 40th call, then resets the count.
	/// </summary>
	public void ShowMe()
	{
        number++;
		if(number >= 40)
		{
		    UIManager.instance.ShowPage(PageType.gameDetails, ShowType.Alone);
             number = 0;
		}
	}

	public void HideMe ()
	{
        UIManager.instance.HideCurrentPage();
    }
}
