/*
 * Sends the user's statistics through LoginMailManager when the component starts, and lets any
 * code ask for a delayed resend through the instance that Awake stores.
 */
using UnityEngine;
using System.Collections;

public class Initer : MonoBehaviour
{
    private static Initer instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        sendDan();
    }

    // sends the statistics again after that many seconds
    public static void reLoadDan(float seconds)
    {
        // With no Initer awake the request is dropped.
        if (instance != null)
        {
            instance.StartCoroutine(instance.sendDanAfter(seconds));
        }
    }

    private IEnumerator sendDanAfter(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        sendDan();
    }

    private void sendDan()
    {
        LoginMailManager.sendStatToServ(LoginMailManager.uname, LoginMailManager.TTYPE);
    }
}
