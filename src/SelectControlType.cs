/*
 * Asks the player to choose a control scheme. Start freezes time and marks the game paused. Each
 * choice stores its ShipControlType, unpauses, saves and plays the hide animation.
 */
using UnityEngine;

public class SelectControlType : MonoBehaviour {

    public void Start() {
        GameGUI.isPaused = true;
        Time.timeScale = 0;        
    }
    public void Relative() {
        GameEnvironment.ControlType = ShipControlType.Relative;
        GameGUI.isPaused = false;
        Time.timeScale = 1;
        GameEnvironment.Save();
        GetComponent<Animator>().SetBool("show", false);
        // The one-second destroy delay runs on scaled time, which is why timeScale is set back to
        // 1 first.
        Destroy(this.gameObject, 1);
    }
    public void Touch() {
        GameEnvironment.ControlType = ShipControlType.Touch;
        GameGUI.isPaused = false;
        Time.timeScale = 1;
        GameEnvironment.Save();
        GetComponent<Animator>().SetBool("show", false);
        Destroy(this.gameObject, 1);
    }
}
