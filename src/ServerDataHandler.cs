using UnityEngine;

/// <summary>
/// Holds the game's server configuration. The config server can't be had, so it is read from the
/// data file ServerData (data/ServerData.json) in Awake. BaseData stays null until then, or when
/// the file is missing. Instance is set in Awake.
/// </summary>
public class ServerDataHandler : MonoBehaviour
{
    public static ServerDataHandler Instance;

    public BaseData BaseData { get; private set; }

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        LoadBaseData();
    }

    public void LoadBaseData()
    {
        TextAsset data = Resources.Load<TextAsset>("ServerData");
        if (data == null)
        {
            Debug.Log("Server data not found");
            return;
        }
        BaseData = JsonUtility.FromJson<BaseData>(data.text);
    }
}
