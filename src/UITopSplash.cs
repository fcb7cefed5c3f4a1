using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// A flash over the top panel: red when something is lacking, green when the action goes on.
/// </summary>
public class UITopSplash : MonoBehaviour
{
    public Image Splash;
    public float ShowTime = 0.5f;

    public void RedShow()
    {
        Show(Color.red, true);
    }

    // hide: the flash goes after ShowTime, otherwise it stays
    public void GreenShow(bool hide)
    {
        Show(Color.green, hide);
    }

    private void Show(Color color, bool hide)
    {
        StopAllCoroutines();
        Splash.color = color;
        Splash.gameObject.SetActive(true);
        if (hide)
            StartCoroutine(Hide());
    }

    private IEnumerator Hide()
    {
        yield return new WaitForUnscaledSeconds(ShowTime);
        Splash.gameObject.SetActive(false);
    }
}
