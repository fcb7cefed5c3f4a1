using UnityEngine;
using System.Collections;

// Attribute that makes sure the object always has a GUIText component
[RequireComponent(typeof(GUIText))]
public class FPSCounter : MonoBehaviour {
    // Update frequency, seconds
    public float frequency = 0.5f;
    // FPS value
    public int FramesPerSec { get; protected set; }

    float fps = 0;
    float sum_fps = 0;
    /// <summary>
    /// Starts high so the first measurement replaces it.
    /// </summary>
    float min_fps = 999;
    float max_fps = 0;
    float counter = 0;

    bool is_gogo = false;

    int buttonHeight = 40;
    /// <summary>
    /// Read when the component is created, so a later change of screen size is not picked up.
    /// </summary>
    int mainWindowWidth = Screen.width - 90;
    int mainWindowFullWidth = Screen.width;

    Rect my_rect;

    private bool Button(string label)
    {
        return GUILayout.Button(label,
           GUILayout.MinHeight(buttonHeight),
            GUILayout.MaxWidth(mainWindowWidth));
    }  


    void Start () {
        // Call FPS updater
        StartCoroutine("FPS");
        my_rect = new Rect( 0, Screen.height - 60, 200, 50 );
    }

    IEnumerator FPS() {
        // Infinite loop
        for(;;) {
            // Get the frame rate in current frequency
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            // Measured over real elapsed time, so the rate stays correct when timeScale changes;
            // e.g. 30 frames in 0.5 s gives 60.
            yield return new WaitForSeconds(frequency);
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;

            
            // Get FPS
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
            fps = FramesPerSec;
            counter += 1;
            sum_fps += fps;

            if (fps > max_fps) {
                max_fps = fps;
            }
            if (fps < min_fps) {
                min_fps = fps;
            }
        }
    }

    void OnGUI() {
        // Divides by one before the first sample to prevent a division by zero; counter itself
        // stays the number of samples taken.
        GUI.Label(my_rect, "fps2: " + FramesPerSec + ",  average fps:  " + sum_fps / Mathf.Max(counter, 1) + " min fps:  " + min_fps + " max fps: " + max_fps);
    }
}
