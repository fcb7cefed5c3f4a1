// Stand-in for the Everyplay plug-in (video recording and sharing service). It answers as a
// device without recording unless a test or the example sets Everyplay.Supported; then it keeps
// its state and hands back a thumbnail path and a blank texture.
using System.Collections.Generic;
using UnityEngine;

public class Everyplay
{
    public delegate void ThumbnailReadyAtFilePathDelegate(string filePath);
    public delegate void WasClosedDelegate();
    public delegate void ThumbnailLoadReadyDelegate(Texture2D texture);
    public delegate void ThumbnailLoadFailedDelegate(string error);

    public static event ThumbnailReadyAtFilePathDelegate ThumbnailReadyAtFilePath;
    public static event WasClosedDelegate WasClosed;

    // The stand-in's switch: a device with recording.
    public static bool Supported;

    public static bool IsRecording { get; private set; }
    public static bool IsPaused { get; private set; }
    public static readonly Dictionary<string, object> Metadata = new Dictionary<string, object>();

    static int thumbnailWidth;
    static int thumbnails;

    public static bool IsSupported() { return Supported; }
    public static bool IsRecordingSupported() { return Supported; }
    public static void SetThumbnailWidth(int width) { thumbnailWidth = width; }

    public static void StartRecording()
    {
        if (!Supported) return;
        IsRecording = true;
        IsPaused = false;
    }

    public static void StopRecording() { IsRecording = false; IsPaused = false; }
    public static void PauseRecording() { if (IsRecording) IsPaused = true; }
    public static void ResumeRecording() { IsPaused = false; }

    public static void SetMetadata(string key, object value)
    {
        if (Supported) Metadata[key] = value;
    }

    // The sharing window has no user here, so it closes as soon as it opens.
    public static void ShowSharingModal()
    {
        if (Supported && WasClosed != null) WasClosed();
    }

    public static void TakeThumbnail()
    {
        if (!IsRecording) return;
        string path = Application.persistentDataPath + "/everyplay-thumbnail-" + thumbnails++ + ".png";
        if (ThumbnailReadyAtFilePath != null) ThumbnailReadyAtFilePath(path);
    }

    public static void LoadThumbnailFromFilePath(string filePath, ThumbnailLoadReadyDelegate successCallback, ThumbnailLoadFailedDelegate failedCallback)
    {
        successCallback(new Texture2D(thumbnailWidth, thumbnailWidth * 3 / 4));
    }
}
