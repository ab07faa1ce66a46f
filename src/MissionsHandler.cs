/*
 * Holds a list of TargetMission assets and a static Instance that each Awake overwrites.
 * HandleRemoteUpdate reads up to six remote settings keys, falling back to the matching list entry
 * as JSON, runs each string through GameManagers.UnZip and passes it to TargetMissions with its
 * index.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionsHandler : MonoBehaviour
{
    public static MissionsHandler Instance { get; private set; }

    public List<TargetMission> targetMissions;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Returns at once when the value is null or empty.
    /// </summary>
    public void TargetMissions(int i, string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return;
        }
    }

    private void Start()
    {
    }

    private void HandleRemoteUpdate()
    {
        // The fallback JSON is built before the lookup even when the key exists, so the list must
        // hold at least two entries or these lines throw.
        TargetMissions(0, GameManagers.UnZip(RemoteSettings.GetString("MissionsDataOne", JsonUtility.ToJson(targetMissions[0]))));
        TargetMissions(1, GameManagers.UnZip(RemoteSettings.GetString("MissionsDataTwo", JsonUtility.ToJson(targetMissions[1]))));

        if (RemoteSettings.HasKey("MissionsDataThree"))
        {
            // Keys three to six are read only when present, so index 2 is needed only if
            // MissionsDataThree exists.
            TargetMissions(2, GameManagers.UnZip(RemoteSettings.GetString("MissionsDataThree", JsonUtility.ToJson(targetMissions[2]))));
        }

        if (RemoteSettings.HasKey("MissionsDataFour"))
        {
            TargetMissions(3, GameManagers.UnZip(RemoteSettings.GetString("MissionsDataFour", JsonUtility.ToJson(targetMissions[3]))));
        }

        if (RemoteSettings.HasKey("MissionsDataFive"))
        {
            TargetMissions(4, GameManagers.UnZip(RemoteSettings.GetString("MissionsDataFive", JsonUtility.ToJson(targetMissions[4]))));
        }

        if (RemoteSettings.HasKey("MissionsDataSix"))
        {
            TargetMissions(5, GameManagers.UnZip(RemoteSettings.GetString("MissionsDataSix", JsonUtility.ToJson(targetMissions[5]))));
        }
    }
}
