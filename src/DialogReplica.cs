using UnityEngine;

/// <summary>
/// A story replica of the database: the text key it shows and the dialog window prefab (a Resources
/// path) it shows in. Show stays set until it has been shown; DontShow turns it off.
/// </summary>
public class DialogReplica {
    public string Id;
    public string Text;
    public string PrefPath = "Dialogs/Replica";
    public bool Show = true;
    public bool DontShow;

    public GameObject Pref {
        get { return Resources.Load(PrefPath) as GameObject; }
    }
}
