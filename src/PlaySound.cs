using UnityEngine;

/// <summary>
/// A sound of the game: Play starts it, Stop stops it, and isPlaying says whether it plays.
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
