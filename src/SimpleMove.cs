using UnityEngine;

public class SimpleMove : MonoBehaviour {
    // Units per second along the object's own forward axis; the fog graph eases it to 0 at its
    // stop point.
    public float Speed;

    void Update() {
        transform.position += transform.forward * Speed * Time.deltaTime;
    }
}
