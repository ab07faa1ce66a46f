/// <summary>
/// About once per second of frame time, enables each of the first six Cell objects only when the
/// player is within 500 units horizontally and 250 units vertically of it. For example, a player at
/// x=1200 disables a cell at x=600. Cell needs at least six entries, and the timer resets even when
/// no player exists.
/// </summary>
public class Optimizer : UnityEngine.MonoBehaviour
{
    float tmr;
    public UnityEngine.GameObject[] Cell = new UnityEngine.GameObject[1];
    bool _active;

    void Update()
    {
        tmr += UnityEngine.Time.deltaTime;

        if(tmr < 1)
        {
            return;
        }
        if (Player.Instance)
        {
            for (int c = 0; c < 6; c++)
            {
                _active = true;
                if (Player.Instance.transform.position.x > Cell[c].transform.position.x + 500 || Player.Instance.transform.position.x < Cell[c].transform.position.x - 500)
                {
                    _active = false;
                }
                else
                {
                    
                }
                if (Player.Instance.transform.position.y > Cell[c].transform.position.y + 250 || Player.Instance.transform.position.y < Cell[c].transform.position.y - 250)
                {
                    _active = false;
                }
                else
                {
                    

                }

                Cell[c].SetActive(_active);
            }

        }
        tmr = 0;

    }
}
