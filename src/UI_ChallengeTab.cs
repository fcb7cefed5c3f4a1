using UnityEngine;

/// <summary>
/// The missions tab of a stage for one difficulty.
/// </summary>
public class UI_ChallengeTab : MonoBehaviour
{
    public ChallengeTabType Type;
    public ChallengeMission[] Missions;

    public void UpdateMissionInfo(StageInfoData stage)
    {
        stage.LoadMissions(Type);
        for (int i = 0; i < Missions.Length; i++)
            Missions[i].Show(stage.Missions[i]);
    }
}
