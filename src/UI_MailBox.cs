using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The main menu's mailbox: messages to the player (the daily board's prizes among them), kept
/// across starts; its marker shows how many there are.
/// </summary>
public class UI_MailBox : MonoBehaviour {
    public static UI_MailBox Instance;
    public static List<string> Mails = new List<string>();

    public GameObject NewMark;
    public Text Count;

    public static void Init() {
        string saved = PlayerPrefs.GetString("Mails", string.Empty);
        Mails = new List<string>(saved == string.Empty ? new string[0] : saved.Split('\n'));
    }

    public static void AddMail(string text) {
        Mails.Add(text);
        PlayerPrefs.SetString("Mails", string.Join("\n", Mails.ToArray()));
        if (Instance) Instance.UpdateDate();
    }

    void OnEnable() {
        Instance = this;
        UpdateDate();
    }
    void OnDisable() {
        if (Instance == this) Instance = null;
    }

    public void UpdateDate() {
        NewMark.SetActive(Mails.Count > 0);
        Count.text = Mails.Count.ToString();
    }
}
