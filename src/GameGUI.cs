/*
 * Stage HUD controller, reached by other scripts through the static Instance. OnEnable registers
 * the singleton, unpauses and resets StageEnviroment. Start fills the HP bars, zeroes the score
 * and coin text, and enables this listener only when no MainGUI exists. The button handlers write
 * static input flags on ShipContol and TapControl. The recording callbacks toggle RecIndicator.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameGUI : MonoBehaviour {

    /// <summary>
    /// Set in OnEnable and cleared in OnDestroy; GameOver reaches BoostButtons through it.
    /// </summary>
    public static GameGUI Instance;
    [HideInInspector]
    public static bool isPaused;

    public AudioListener ALisner;
    public PlaySound StageMusic;

    public GameObject pause;
    public InputField AngZ;
    public InputField AngX;
    public InputField SpdX;
    public InputField SpdZ;
    public InputField Auto;
    public InputField Sens;
    public InputField MoveSpeed;
    public SimpleMove MoveScript;
    public Text ScoresGUI;
    public Canvas MainCanvas;
    public Toggle IDDQD;
    public Button Record;
    public UI_Pnl_Revive Revive;

    //Mobile
    public Toggle Relativ;
    public InputField RelativX;
    public InputField RelativY;
    public InputField RelativSpd;
    public InputField SliderSpd;
    public InputField MaxOffZ;
    public InputField MaxOffX;
    public Text lng;

    //UI
    public Image UI_HP;
    public Image UI_HPShild;
    public Image UI_BossHP;
    public Text UI_Scores;
    public Text UI_Time;
    public Text UI_Coins;

    public RectTransform BoostButtons;

    public Button GreenB;
    public Button YellowB;
    public Button RedB;

    public float BoostButtonsAnimTime = 0.2f;
    public float BoostButtonXMin = 140;
    public float BoostButtonXMax = 300;

    public RectTransform CollectSlots;
    public RectTransform TouchPointer;
    public RectTransform BoostPointer;

    public GameObject RecIndicator;
    public GameObject FinalStat;
    public GameObject FinalStatSurvival;
    public Camera UICamera;
    public UI_Pnl_MissionComplete MissionComplete;

    public GameObject PauseArt;
    public GameObject StartScreen;
    public GameObject Lose;
    public GameObject Win;

    public GameObject OrbGreenPref;
    public GameObject OrbYelowPref;
    public GameObject OrbRedPref;
    public GameObject OrbFailurePrefab;

    public GameObject OrbGreenReady;
    public GameObject OrbYelowReady;
    public GameObject OrbRedReady;

    public Image[] SuperPic;

    private float tekTimeScale;

    public void OnEnable() {
        Instance = this;
        GameGUI.isPaused = false;
        // Runs on every enable, so re-enabling this object also resets the stage state.
        StageEnviroment.Reset();
    }
    private void Start() {
        UI_HP.fillAmount = 1;
        UI_HPShild.fillAmount = 1;
        UI_Scores.text = "00000";
        UI_Coins.text = "00000";
        if (StageEnviroment.Current == null) {
            // A second guard for the case where Current is still null after the OnEnable reset.
            StageEnviroment.Reset();
        }
        // MainGUI persists across scenes with its own listener, so this one switches on only when
        // the stage runs without a MainGUI. This keeps a single listener active.
        ALisner.enabled = !MainGUI.Instance;
    }
    private void FailStop(string obj) {
        // A failed stop means recording is still running, so the indicator is turned back on.
        Debug.LogFormat("Record stop error = {0}", obj);
        OnRec();
    }
    private void FailRec(string obj) {
        Debug.LogFormat("Record error = {0}", obj);
        OffRec();
    }
    public void OnDestroy() {
        Instance = null;
    }
    private void OffRec() {
        Debug.Log("OffRec action");
        RecIndicator.SetActive(false);
    }
    private void OnRec() {
        Debug.Log("OnRec action");
        RecIndicator.SetActive(true);
    }
    public void BtnDown() {
        ShipContol.ButtonDown = true;
    }
    public void BtnUp() {
        ShipContol.ButtonDown = false;
        // BtnUp always clears TapControl.isStoped, whereas BtnStopUp clears it only while paused.
        TapControl.isStoped = false;
    }
    public void BtnStopUp() {
        ShipContol.ButtonDown = false;
        if (isPaused) {
            TapControl.isStoped = false;
        }
    }
    public void Pause() {
        GameObject go = Instantiate(pause);
        // Parents the pause menu under this HUD and points its canvas at UICamera so it renders
        // with the rest of the stage UI.
        go.transform.SetParent(transform);
        go.GetComponent<Canvas>().worldCamera = UICamera;
    }
    
    private void SetRecordColor() {
    }
    public void ReplayRec() {
        SetRecordColor();
    }

    public void Menu() {
        // Makes the same CameraSlider.GameOver(0) call that GameOver.End makes.
        CameraSlider.Instance.GameOver(0);
    }
}
