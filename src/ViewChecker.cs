/*
 * Exposes one GameObject reference, TopMost, for assignment in the Inspector.
 */
using UnityEngine;

public class ViewChecker : MonoBehaviour
{
    public GameObject TopMost;
}
