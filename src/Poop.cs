/*
 * Grows this object from originalScale to targetScale over duration seconds, turns on gas once
 * half its lifespan has passed, and destroys it after lifespan seconds.
 */
using UnityEngine;

public class Poop : MonoBehaviour {
    public GameObject gas;

    public float duration = 0;
    public float remaining = 0;

    public Vector3 targetScale = Vector3.one;
    public Vector3 originalScale = Vector3.zero;

    public float lifespan = 30;
    public float lifespanRemaining = 30;

    void Start() {
        transform.localScale = originalScale;
        remaining = duration;
        lifespanRemaining = lifespan;
    }

    void FixedUpdate() {
        remaining -= Time.deltaTime;

        // Lerp clamps the ratio, so once remaining goes negative the scale holds at targetScale;
        // duration 0 gives negative infinity and shows targetScale at once.
        transform.localScale = Vector3.Lerp(targetScale, originalScale, remaining / duration);

        if (lifespanRemaining < 0) {
            Destroy(gameObject);
        } else {
            lifespanRemaining -= Time.deltaTime;

            if (lifespanRemaining < lifespan/2) {
                if (gas != null) {
                    gas.SetActive(true);
                }
            }
        }
    }
}
