/*
 * Turns this object every frame so its forward axis points at target.
 */
using UnityEngine;

public class FaceTarget : MonoBehaviour {

    public Transform target;

    private void Update() {
        transform.LookAt(target);
    }
}
