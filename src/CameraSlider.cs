using UnityEngine;
using System.Collections;

/// <summary>
/// The stage's camera rig; it ends the stage.
/// </summary>
public class CameraSlider : MonoBehaviour {
    public static CameraSlider Instance;
    // Set while the revive offer is open.
    public static bool isRevive;
    // Set once the stage is over; GameOver does nothing while it is set.
    public static bool isGameOver;
    // Objects hidden when the final statistics show.
    public GameObject[] HideOnFinalCheck;
    // Seconds the stage stands after its end, so that the ship's exit (GameOver's 2 + 2 + 1
    // seconds) plays in full before the final statistics leave the stage.
    public float ExitTime = 6;

    void OnEnable() {
        Instance = this;
        isRevive = false;
        isGameOver = false;
    }

    /// <summary>
    /// Ends the stage once; Delay is the seconds before its final statistics.
    /// </summary>
    public void GameOver(int Delay) {
        if (isGameOver) return;
        isGameOver = true;
        StartCoroutine(FinalStat(Delay));
    }

    // The stage's time counts until its end; its final statistics come up after the
    // frame that ended it, Delay and ExitTime seconds of real time later.
    void Update() {
        if (!isGameOver) StageEnviroment.Time += Time.deltaTime;
    }
    private IEnumerator FinalStat(int Delay) {
        yield return null;
        yield return new WaitForUnscaledSeconds(Delay + ExitTime);
        UI_Wnd_FinalStat.Instantiate();
    }
}
