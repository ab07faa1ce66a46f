/*
 * Draws a green outline through four offsets from the object's position during gizmo drawing,
 * linking left to right, top to bot, left to top and right to bot.
 */
using UnityEngine;

public class SetOpt : MonoBehaviour
{
   
    public Vector3 left,right,top,bot;



    private void OnDrawGizmos()
    {
        Debug.DrawLine(transform.position + left, transform.position + right, Color.green);
        Debug.DrawLine(transform.position + top, transform.position + bot, Color.green);
        Debug.DrawLine(transform.position + left, transform.position + top, Color.green);
        Debug.DrawLine(transform.position + right, transform.position + bot, Color.green);
    }

    public void GetObjects(GameObject main)
    {
        for(int i = 0; i < main.transform.childCount;i++)
        {

        }
    }
}
