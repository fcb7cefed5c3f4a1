using UnityEngine;

/// <summary>
/// A tutorial hint pointing at Pos; it goes with its Parent, and a tap on it counts its tutorial
/// Tut done. TutOnStageInfo marks a hint over the stage's info.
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

    // The hint's button.
    public void Click() {
        if (Tut != null) {
            Tut.Done++;
            GameEnvironment.Save();
        }
        Destroy(gameObject);
    }
}
