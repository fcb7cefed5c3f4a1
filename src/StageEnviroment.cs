using UnityEngine;

/// <summary>
/// The running stage's state.
/// </summary>
public static class StageEnviroment {
    public static StageInfoData Current;

    /// <summary>
    /// A fresh stage: the one chosen in the menu, or else the database's stage of the loaded level.
    /// </summary>
    public static void Reset() {
        Current = GameEnvironment.MenuActiveStage;
        if (Current == null) {
            Current = GameEnvironment.DataBase.Stages.Find(s => s.Id == Application.loadedLevelName);
        }
    }
}
