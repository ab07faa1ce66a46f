/*
 * ScriptableObject asset, made from the editor's Create menu, holding a list of missions.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AllMissionsData", menuName = "Missions Details", order = 1)]
public class TargetMission : ScriptableObject
{
    public List<Mission> missionDetails;
}
