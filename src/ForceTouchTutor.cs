/*
 * Shows a one-time force-touch prompt on the main menu. Start removes the whole object if force
 * touch is not the default outside the Windows editor, or if the tutorial record named by Id is
 * already finished. Otherwise Scenario waits for four things in order: the menu slide tutorial to
 * finish, StartTime seconds, 30 minutes of accumulated play, and no blocking window being open. It
 * then spawns Pref under MainGUI and hands it this object and the tutorial record.
 */
using UnityEngine;
using System.Collections;

public class ForceTouchTutor : MonoBehaviour {
    public string Id;
    public float StartTime;
    public GameObject Pref;
    private TutorInfo Tut;
    private void Start() {
        if (!GameEnvironment.DefaultForceTouch() && Application.platform != RuntimePlatform.WindowsEditor) {
            Destroy(gameObject);
            return;
        }
        foreach (TutorInfo T in GameEnvironment.DataBase.Tutorials) {
            if (T.Id == Id) {
                Tut = T;
                break;
            }
        }
        if (Tut.Done >= Tut.Count) {
            Destroy(gameObject);
        } else {
            StartCoroutine(Scenario());
        }
    }
    public void OnEnable() {
        if (Tut != null) {
            StartCoroutine(Scenario());
        }
    }
    IEnumerator Scenario() {
        // 30 * 60 = 1800; MainGUI.Update adds unscaled seconds to GameTime, so this is 30 minutes
        // of accumulated time.
        float gt = 30 * 60;
        TutorInfo slide = null;
        foreach (TutorInfo T in GameEnvironment.DataBase.Tutorials) {
            if (T.Id == "MainMenuSlideStage") {
                slide = T;
                break;
            }
        }
        // Polls each frame until the slide tutorial's Done catches up with its Count.
        while (slide.Count>slide.Done) { yield return null; }
        yield return new WaitForSeconds(StartTime);
        while (GameEnvironment.GameTime<gt) { yield return null; }
        while (UI_Wnd_Lab.Instance || UI_Wnd_IAP.Instance.IsShow || UI_Wnd_PlayerInfo.Instance|| UI_Pnl_Settings.Instance|| UI_Wnd_StageInfo.Instance) { yield return null; }
        GameObject go = Instantiate(Pref);
        go.transform.SetParent(MainGUI.Instance.transform, false);
        UI_ClickTutorial CT = go.GetComponent<UI_ClickTutorial>();
        CT.Parent = gameObject;
        CT.Tut = Tut;
        // Only this component is removed; the game object stays alive because the prompt holds it
        // as CT.Parent.
        Destroy(this);
    }
    private void Update() {
    }
}
