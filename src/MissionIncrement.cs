/// <summary>
/// How a mission's progress grows: Total adds up over every run of the stage, Progress must be
/// reached in one run and drops back to 0 when it is not.
/// </summary>
public static class MissionIncrement
{
    public enum Type
    {
        Total,
        Progress
    }

    public static void Add(StageMission mission, int gain)
    {
        if (mission.Type == Type.Progress)
            mission.Progress = gain;
        else
            mission.Progress += gain;
    }
}
