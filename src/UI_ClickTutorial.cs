using UnityEngine;

/// <summary>
/// A tutorial hint pointing at Pos for its tutorial Tut; it goes with its Parent. TutOnStageInfo marks
/// a hint over the stage's info.
/// </summary>
public class UI_ClickTutorial : MonoBehaviour {
    public GameObject Parent;
    public TutorInfo Tut;
    public bool TutOnStageInfo;
    public Transform Pos;

    // The windows' camera, that the hint is drawn with.
    public Camera Cam {
        get { return MainGUI.Instance.UI2Camera; }
    }

    void Update() {
        if (!Parent) {
            Destroy(gameObject);
        }
    }
}
