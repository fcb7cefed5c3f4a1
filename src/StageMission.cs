using System;

/// <summary>
/// A mission of a stage: reach Count of a stage counter (Scores, Coins, Kills, Time, Win).
/// </summary>
[Serializable]
public class StageMission
{
    public string Text;
    public string Counter;
    public int Count;
    public MissionIncrement.Type Type;
    public int Progress;
    public bool Done;

    // What the last run of the stage adds to the counter
    public int Gain()
    {
        switch (Counter)
        {
            case "Scores": return StageEnviroment.Scores;
            case "Coins": return StageEnviroment.Coins;
            case "Kills": return StageEnviroment.DestroyEnemy;
            case "Time": return (int)StageEnviroment.Time;
            case "Win": return StageEnviroment.Win && !StageEnviroment.Lose ? 1 : 0;
        }
        return 0;
    }
}
