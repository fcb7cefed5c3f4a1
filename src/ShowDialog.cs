/*
 * Shows a dialog replica after DelayTimer seconds, chaining to NextReplic when one is set. A
 * replica appears only while flagged Show and not DontShow, and Show is cleared when it appears,
 * so each replica shows once. The chain waits for the current dialog object to be destroyed before
 * enabling the next ShowDialog, whose Start then begins its own delay.
 */
using UnityEngine;
using System.Collections;

public class ShowDialog : MonoBehaviour
{
    public string ReplicaId;
    public bool NoIncoming;
    public bool NoStartTime;
    public float DelayTimer;
    public bool DelGameObject;
    public ShowDialog NextReplic;




    // Use this for initialization
    void Start()
    {
        StartCoroutine(DelayMake());
    }

    IEnumerator DelayMake()
    {
        yield return new WaitForSeconds(DelayTimer);
        GameObject go = MakeDialog();
        if (NextReplic)
        {
            // Polls each frame until the dialog object, if one was made, is destroyed, then
            // enables the next replica.
            while (go)
            {
                yield return null;
            }
            // When no dialog was made, go is null, so the next replica is enabled right away.
            NextReplic.enabled = true;
        }
        DestroyThis();
    }

    private GameObject MakeDialog()
    {
        DialogReplica RepInfo = GameEnvironment.GetDialogReplica(ReplicaId);
        if (RepInfo != null && RepInfo.Show && !RepInfo.DontShow)
        {
            // Cleared before spawning, so another ShowDialog with the same ReplicaId finds Show
            // false and makes nothing.
            RepInfo.Show = false;
            GameObject go = Instantiate(RepInfo.Pref);
            UI_ShowDialog SD = go.GetComponent<UI_ShowDialog>();
            SD.Replica = RepInfo;
            SD.NoIncoming = NoIncoming;
            SD.NoStartTime = NoStartTime;
            return go;
        }
        return null;
    }

    private void DestroyThis()
    {
        if (DelGameObject)
        {
            // DelGameObject removes the whole object; otherwise only this component goes and the
            // object stays.
            Destroy(gameObject);
        }
        else
        {
            Destroy(this);
        }
    }
}
