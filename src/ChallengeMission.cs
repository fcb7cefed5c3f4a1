using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A mission's row in the missions tab: its text and progress bar.
/// </summary>
public class ChallengeMission : MonoBehaviour
{
    public Text Description;
    public Image Progress;
    [HideInInspector]
    public StageMission Mission;

    public void Show(StageMission mission)
    {
        Mission = mission;
        Description.text = string.Format(GameEnvironment.GetTextValue(mission.Text), mission.Count);
        Progress.fillAmount = mission.Done ? 1 : Mathf.Min(1, (float)mission.Progress / mission.Count);
    }
}
