/// <summary>
/// A stage's difficulty, each with its own level and mission progress.
/// </summary>
public enum ChallengeTabType
{
    Easy,
    Medium,
    Hard
}
