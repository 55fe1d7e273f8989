using UnityEngine;

/// <summary>
/// A spawned compy: it has health, knows its spawner, and lies dead as a carcass once its health
/// runs out.
/// </summary>
public class BasicAI : MonoBehaviour {
    public float health = 100;

    public CompySpawner spawner;

    private AllCompy allCompy;

    private void Start() {
        allCompy = GetComponent<AllCompy>();
    }

    private void Update() {
        if (health <= 0) {
            allCompy.animations.Die();
        }
    }
}
