/*
 * Spawns the player's chosen shark when the scene starts and keeps it in SharkFish. In multiplayer
 * it network-instantiates a prefab named from the shark's index at a random child of this
 * transform, only while in a Photon room; offline it instantiates the matching fishPrefabs entry
 * at the GameManagers spawn point and hides sharkForRotation until sharkOriginalScale shows it.
 */
using UnityEngine;

public class createSharkHear : MonoBehaviour {
    public GameObject[] fishPrefabs;
    public GameObject SharkFish;
    Vector3 sharkInitialScale;
    public Transform[] SpawnLocation;
    public int sharkValue = 1;
    public static bool sharkScale_Normal = false;
    /// <summary>
    /// Assigned in Awake; with several instances the last one to wake overwrites it.
    /// </summary>
    public static createSharkHear mee = null;
    void Awake()
    {
        mee = this;
    }
    /// <summary>
    /// The shark is spawned once every Awake of the scene has run; offline its model stays hidden
    /// until the entrance has played (sharkOriginalScale).
    /// </summary>
    void Start()
    {
        loadMainSharksHear();
    }
    public void loadMainSharksHear()
    {

        SHARK shark = SharkSelection.SelectedShark;
        // Counted from one: sharktype 0 gives sharkValue 1, and the offline branch reads
        // fishPrefabs[sharkValue - 1], so fishPrefabs must follow SharkType order.
        sharkValue = ((int)shark.sharktype) + 1;

        if (RPhotonController._ismultiplayermode)
        {
           
            if (PhotonNetwork.inRoom)
            {
                int index = SharkSelection.SelectedShark.sharkindex;
                index++;
                // E.g. sharkindex 2 gives "MpShark3", the prefab name PhotonNetwork.Instantiate
                // loads.
                string sharkname = "MpShark" + index;
                // The integer Random.Range excludes its upper bound, so the index is already below
                // childCount.
                index = UnityEngine.Random.Range(0, transform.childCount);
                if (index >= transform.childCount)
                {
                    index = transform.childCount - 1;
                }
                Vector3 pos = transform.GetChild(index).position;
				SharkFish = PhotonNetwork.Instantiate(sharkname, pos, Quaternion.Euler(new Vector3(0, 90, 0)) , 0);
				sharkScale_Normal = false;
                SharkFish.GetComponent<Player>().enabled = true;
                sharkInitialScale = SharkFish.transform.localScale;
                Debug.Log("SPAWN AT LOC:"+index);
                if (!GameData.assigned)
                {
                    SharkFish.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (GameManagers.Instance)
            {
                Transform spawnPoint = GameManagers.Instance.spawnNew;
                if (spawnPoint != null)
                {
                    SharkFish = Instantiate(fishPrefabs[sharkValue - 1]);
                    sharkScale_Normal = false;
                    SharkFish.GetComponent<Player>().enabled = true;
                    SharkFish.transform.position = spawnPoint.position;
                    SharkFish.transform.rotation = spawnPoint.rotation;
                    sharkInitialScale = SharkFish.transform.localScale;
                    // Only the offline shark hides this; sharkOriginalScale re-enables it and
                    // needs SharkFish already spawned.
                    SharkFish.transform.GetComponent<Player>().sharkForRotation.SetActive(false);
                    if (!GameData.assigned)
                    {
                        SharkFish.transform.GetChild(0).gameObject.SetActive(true);
                    }
                }
            }
        }
    }
    public void sharkOriginalScale()
    {
        SharkFish.transform.GetComponent<Player>().sharkForRotation.SetActive(true);
    }
    void OnEnable()
    {

    }
}
