/*
 * Plays the end-of-stage sequence once the stage is over. End waits until no dialog, revive or
 * Wait hold remains. It then hides the boost buttons, stops touch control, restores normal time
 * and disables ship control and turrets, and asks CameraSlider to finish. After TimeToHyper it
 * spawns an exit effect and a mover at the player and hides the player. After TimeToMove it
 * removes the effect and pushes the mover forward for TimeMove seconds.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {

    /// <summary>
    /// Static hold: while true, End stays parked after dialogs and revive have cleared.
    /// </summary>
    public static bool Wait;
    public GameObject HyperExitPrefab;
    public GameObject MovePrefab;
    public float TimeToHyper = 2;
    public float TimeToMove = 2;
    public float TimeMove = 1;
    public float speed = 15;

	void Start () {
        StartCoroutine(End());	
	}

    private IEnumerator End() {
        while (UI_ShowDialog.IsShow || CameraSlider.isRevive) { yield return null; }
        while (Wait)  { yield return null; }
        GameGUI.Instance.BoostButtons.gameObject.SetActive(false);
        TapControl.Instance.TouchAnim.SetBool("show", false);
        TapControl.Instance.StopAllCoroutines();
        // WaitForSeconds below runs on scaled time, so it would never finish if a pause had left
        // timeScale at 0.
        Time.timeScale = 1;
        ShipContol.Instance.DeActivateTurrets();
        ShipContol.Instance.ControlType = ShipControlType.Non;
        ShipContol.Instance.transform.localRotation = Quaternion.AngleAxis(0, Vector3.forward);
        CameraSlider.isGameOver = false;
        CameraSlider.Instance.GameOver(0);
        yield return new WaitForSeconds(TimeToHyper);
        GameObject Ob = (GameObject)Instantiate(HyperExitPrefab, ShipContol.Player.transform.position, ShipContol.Player.transform.rotation);
        GameObject Move = (GameObject)Instantiate(MovePrefab, ShipContol.Player.transform.position, ShipContol.Player.transform.rotation);
        ShipContol.Player.SetActive(false);
        yield return new WaitForSeconds(TimeToMove);
        Destroy(Ob);
        float t = 0;
        while (t<TimeMove) {
            t += Time.deltaTime;
            if (Move) {
                // The target is always speed units ahead of the current position, and the lerp
                // factor is deltaTime*speed. For example, with speed 15 at 60 fps the factor is
                // 0.25, so the mover travels 3.75 units per frame. The player is inactive, but its
                // transform still gives the direction.
                Move.transform.position = Vector3.Lerp(Move.transform.position, Move.transform.position + ShipContol.Player.transform.forward*speed, Time.deltaTime*speed);
            }
            yield return null;
        }
        // The mover may already have been destroyed by its own prefab, hence the check.
        if (Move)  Destroy(Move);
    }
}
