using UnityEngine;

/// <summary>
/// A sound of the game. The engine stand-in has no audio output, so it keeps whether it plays.
/// </summary>
public class PlaySound : MonoBehaviour
{
	[HideInInspector]
	public bool isPlaying;

	public void Play()
	{
		isPlaying = true;
	}

	public void Stop()
	{
		isPlaying = false;
	}
}
