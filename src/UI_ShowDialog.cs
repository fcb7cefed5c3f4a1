using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// A story dialog window showing a replica; IsShow is set while one is open. Unless NoIncoming, the
/// incoming call shows first, for StartTime seconds unless NoStartTime.
/// </summary>
public class UI_ShowDialog : MonoBehaviour {
    public static bool IsShow;
    public DialogReplica Replica;
    public bool NoIncoming;
    public bool NoStartTime;
    public float StartTime = 1;
    public GameObject Incoming;
    public Text ReplicaText;

    void OnEnable() {
        IsShow = true;
    }
    void OnDestroy() {
        IsShow = false;
    }

    IEnumerator Start() {
        ReplicaText.text = string.Empty;
        Incoming.SetActive(!NoIncoming);
        if (!NoIncoming && !NoStartTime) {
            yield return new WaitForSeconds(StartTime);
        }
        Incoming.SetActive(false);
        ReplicaText.text = LangZone.LangManager.getSRText(Replica.Text);
    }

    // The dialog's close button.
    public void Close() {
        Destroy(gameObject);
    }
}
