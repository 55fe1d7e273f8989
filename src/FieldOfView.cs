using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finds the tagged objects within the view radius and angle; with the debug switch on, draws a line
/// to each.
/// </summary>
public class FieldOfView : MonoBehaviour {
    public float viewRadius;
    [Range(0, 360)] public float viewAngle;
    public string targetTag;

    public List<GameObject> visibleTargets = new List<GameObject>();

    private void Update() {
        visibleTargets = new List<GameObject>();
        foreach (GameObject target in GameObject.FindGameObjectsWithTag(targetTag)) {
            Vector3 toTarget = target.transform.position - transform.position;
            if (toTarget.magnitude < viewRadius && Vector3.Angle(transform.forward, toTarget) < viewAngle / 2) {
                visibleTargets.Add(target);
                if (GlobalVariables.Debug_FieldOfView) {
                    Debug.DrawLine(transform.position, target.transform.position);
                }
            }
        }
    }
}
