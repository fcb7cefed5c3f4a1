/*
 * Wraps the recording plugin's static calls behind static methods and keeps flags that other code
 * can poll: whether recording was requested, whether a thumbnail texture has loaded, and whether
 * the sharing window was closed. Start subscribes to the thumbnail-ready and window-closed events,
 * and OnDestroy removes both handlers. startRandScreenShot runs a coroutine that waits the random
 * delay chosen in Start and then takes a thumbnail if recording is still flagged.
 */
using UnityEngine;
using System;
using System.Collections;

public class EverplayS : MonoBehaviour {

    public static bool is_record_enable = false;

    public static bool is_thumb_load = false;
    public static bool is_auto_screenshot = true;
    public static Texture2D previousThumbnail = null;
    public static bool is_ipad;
    public static bool is_window_evp_close = false;

    public static int rand_screen_val;

	// Use this for initialization
	void Start () {
        is_ipad = true;

        // Bind Everyplay events
        Everyplay.ThumbnailReadyAtFilePath += ThumbnailReadyAtFilePath;
        Everyplay.WasClosed += WasCloseEvent;


        System.Random rand = new System.Random();
        // Delay for doRandScreen, in whole seconds from 10 to 29.
        rand_screen_val = rand.Next(10, 30);
	}

    public static void changeAutoScreenShot(bool is_show) {
        is_auto_screenshot = is_show;
    }
	
	void OnDestroy () {
        Everyplay.ThumbnailReadyAtFilePath -= ThumbnailReadyAtFilePath;
        Everyplay.WasClosed -= WasCloseEvent;
	}

    static void WasCloseEvent() {
        is_window_evp_close = true;
    }

    static void ThumbnailReadyAtFilePath(string path) {
        Everyplay.LoadThumbnailFromFilePath(path, ThumbnailSuccess, ThumbnailError);
    }

    /// <summary>
    /// A null texture leaves the previous thumbnail and the flag untouched.
    /// </summary>
    static void ThumbnailSuccess(Texture2D texture)
    {
        if (texture != null)
        {
            previousThumbnail = texture;
            is_thumb_load = true;
        }
    }

    static void ThumbnailError(string error)
    {
        is_thumb_load = false;
        Debug.Log("Thumbnail loading failed: " + error);
    }

    // Start recording
    public static void startRecord() {

        // The thumbnail width follows the current screen width.
        Everyplay.SetThumbnailWidth(Screen.width);
        if (Everyplay.IsRecordingSupported() && Everyplay.IsSupported())
        {
            Everyplay.StartRecording();
        }

        // Set after the support checks, so it reads true even when no recording started.
        is_record_enable = true;

    }

    // Stop recording
    public static void stopRecord() {

        Everyplay.StopRecording();
        is_record_enable = false;
    }

    public static void pauseRecord() {
        Everyplay.PauseRecording();
    }

    public static void resumeRecord() {
        Everyplay.ResumeRecording();
    }

    public static void showRecordWindow() {
        Everyplay.ShowSharingModal();
    }

    public static void setMeta() {
        Everyplay.SetMetadata("date", DateTime.Now.ToString());
    }

    public static void doScreenShot() {
        Everyplay.TakeThumbnail();
    }

    IEnumerator doRandScreen() {
        float timer = rand_screen_val;
        // Counts down real frame time once per frame; the loop ends when the timer drops below
        // zero.
        while (timer >= 0) {
            yield return 0;
            timer -= Time.deltaTime;
        }
        if (is_record_enable) {
            doScreenShot();
        }
    }

    public void startRandScreenShot() {
        // Started by name so the string form of StopCoroutine in stoptRandScreenShot can stop it.
        StartCoroutine("doRandScreen");
    }

    public void stoptRandScreenShot() {
        StopCoroutine("doRandScreen");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI() {
    }
}
