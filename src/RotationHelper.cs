using UnityEngine;

public class RotationHelper : MonoBehaviour {
    public float multiplier = 1f;
	
	// Update is called once per frame
	void Update () {

        // Spins about the X axis at multiplier × 10 degrees per second, so a multiplier of 1 gives
        // 10°/s.
        transform.Rotate(Vector3.right * (multiplier * 10 )* Time.deltaTime);

    } 
}
