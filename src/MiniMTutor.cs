/*
 * Points a click tutorial at a button on a stage screen. Start runs only when EnabledMM passes and
 * the tutorial named by Id still has showings left; otherwise it removes just this component.
 * Scenario waits StartTime seconds and until no win panel exists. It then hides HideCam, spawns
 * Pref under MainGUI and places its pointer over Btn. Each showing counts toward Count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MiniMTutor : MonoBehaviour {
    public string Id;
    public float StartTime;
    public GameObject Pref;
    public GameObject Btn;
    public Camera Cam;
    public GameObject HideCam;
    public string MiniMissionId;
    public string StageID;
    private TutorInfo Tut;

    void Start() {        
        if (!EnabledMM()) {
            Destroy(this);
            return;
        }
        foreach (TutorInfo T in GameEnvironment.DataBase.Tutorials) {
            if (T.Id == Id) {
                Tut = T;
                break;
            }
        }
        if (Tut.Done >= Tut.Count) {
            Destroy(this);            
        } else {
            StartCoroutine(Scenario());
        }
    }
    private bool EnabledMM() {
        if (StageEnviroment.Current == null) return false;
        // An empty StageID matches any stage.
        if (StageID != string.Empty && StageID != StageEnviroment.Current.Id) return false;
        if (!Cam) { 
            // Falls back to the camera of the enclosing canvas when none is assigned.
            Cam = GetComponentInParent<Canvas>().worldCamera;
        }

        // All checks passed, so Start goes on to look up the tutorial.
        return true;
    }

    IEnumerator Scenario() {
        yield return new WaitForSeconds(StartTime);
        while (UI_Pnl_win.Instance) {
            yield return null;
        }
        if (HideCam) {
            HideCam.SetActive(false);
        }
        GameObject go = Instantiate(Pref);
        go.transform.SetParent(MainGUI.Instance.transform,false);
        UI_ClickTutorial CT = go.GetComponent<UI_ClickTutorial>();
        CT.Parent = Btn;        
        CT.TutOnStageInfo = true;
        // Btn's world position is projected to screen pixels with this canvas's camera, then
        // converted back to world space with the tutorial's own camera, so the pointer lands on
        // the button across the two cameras.
        Vector3 pos = Cam.WorldToScreenPoint(Btn.transform.position);
        CT.Pos.position =CT.Cam.ScreenToWorldPoint(pos);
        // Counting the showing here means Start removes the component once Done reaches Count.
        Tut.Done++;
        Destroy(this);
    }
    private void Update() {

    }
}
