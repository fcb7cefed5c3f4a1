using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu's stage info window, opened for GameEnvironment.MenuActiveStage; it is the
/// stage's UI while open.
/// </summary>
public class UI_Wnd_StageInfo : MonoBehaviour {
    public static UI_Wnd_StageInfo Instance;
    public Text Nom;
    private StageInfoData Stage;

    void OnEnable() {
        Instance = this;
        Stage = GameEnvironment.MenuActiveStage;
        Stage.UI = this;
        Init();
    }
    void OnDisable() {
        if (Instance == this) Instance = null;
        if (Stage.UI == this) Stage.UI = null;
    }

    public void Init() {
        Nom.text = Stage.Number;
    }
}
