/*
 * Spawns a copy of compyPrefab at this position on any frame when no tracked BasicAI is within 20
 * units, and tracks each copy so later frames can check distances.
 */
using System.Collections.Generic;
using UnityEngine;

public class CompySpawner : MonoBehaviour {

    public BasicAI compyPrefab;
    public List<BasicAI> compies = new List<BasicAI>();

    private void Update() {
        bool valid = true;
        // Loops over a copy so destroyed entries, which Unity's == reports as null, can be removed
        // mid-loop.
        foreach (BasicAI compy in compies.ToArray()) {
            if (compy == null) {
                compies.Remove(compy);
                continue;
            }
            if (Vector3.Distance(compy.transform.position, transform.position) < 20) {
                valid = false;
                break;
            }
        }

        if (valid) {
            BasicAI ai = Instantiate(compyPrefab);
            ai.spawner = this;
            ai.transform.position = transform.position;
            compies.Add(ai);
        }
    }

}
