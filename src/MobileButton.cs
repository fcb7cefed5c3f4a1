/*
 * Lets a keyboard key trigger the Button on this object. Start hides the object when IPhoneOnly is
 * set and removes this component if there is no Button.
 */
using UnityEngine;

public class MobileButton : MonoBehaviour {
    public KeyCode Key;
    public bool AndroidOnly;
    public bool IPhoneOnly;
    private UnityEngine.UI.Button uiButton;
    private void Start() {
        if (IPhoneOnly) {
            gameObject.SetActive(false);
        }
        uiButton= GetComponent<UnityEngine.UI.Button>();
        if (!uiButton) {
            Destroy(this);
        }
    }
    private void Update() {
        if (Input.GetKeyDown(Key)) {
            uiButton.onClick.Invoke();
        }
    }
}
