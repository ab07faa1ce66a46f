/*
 * Persists this object across scene loads and, every frame, enables the menu sound object in any
 * scene except the five named gameplay scenes, where it disables it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class dontDestroy : MonoBehaviour
{
    public GameObject MenuSound;

    void Start()
    {
    
    }

    void Awake()
    {
        // Without this, the object and its per-frame check would be destroyed on the next scene
        // load.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Names must match exactly; in "MultiplayerSet" the else branch runs and silences the
        // sound.
        if (SceneManager.GetActiveScene().name != "InGame_BrazilBeach" && SceneManager.GetActiveScene().name != "InGame_AntarticOcean" && SceneManager.GetActiveScene().name != "InGame_CityPortBeach" && SceneManager.GetActiveScene().name != "MultiplayerSet" && SceneManager.GetActiveScene().name != "MultiplayerSet_Ice")
        {
            if (!MenuSound.gameObject.activeInHierarchy)
           {
               MenuSound.gameObject.SetActive(true);
           }
        }
        else
        {
            if (MenuSound.gameObject.activeInHierarchy)
            {
                MenuSound.gameObject.SetActive(false);
            }
        }
    }
}
