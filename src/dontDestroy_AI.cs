using UnityEngine;

public class dontDestroy_AI : MonoBehaviour 
{
    public GameObject MenuSound;
    // Use this for initialization
    void Start(){}
    /// <summary>
    /// Keeps this object and its children alive across scene loads.
    /// </summary>
    void Awake(){DontDestroyOnLoad(transform.gameObject);}
}
