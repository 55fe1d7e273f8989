/*
 * Holds the player's stats; each frame it clamps them to 0–100, derives body scale, speed and
 * attack damage from fullness, latches death at zero health, digests and redraws the UI. Other
 * code changes stats by direct writes or through Attack, Eat and Deficate.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour {
    public static PlayerStats singleton;

    public float health = 100;
    public float stamina = 100;
    public float hunger = 50;

    public float experience;
    public float fullness;

    public float attackDamage = 0.5f;
    public float attackStamina = 2f;

    public float digestionRate = 0.01f;
    public float digestionStamina = -0.05f;
    public float digestionHealth = 0.01f;

    public float speedModifier = 1f;

    public Image healthImage;
    public Image staminaImage;
    public Image hungerImage;
    public Image fullnessImage;

    public bool isDead = false;

    public Text damage;
    public Text speed;
    public Text expeirenceText;

    private void Start() {
        if (singleton == null) {
            singleton = this;
        } else {
            Debug.LogError("Refusing to instantiate multiple player stats.", this);
        }
    }

    private void Update() {
        // Clamping happens first, so growth and damage never see values out of range; values changed
        // later in the frame can leave the range until the next frame.
        health = Mathf.Clamp(health, 0, 100);
        hunger = Mathf.Clamp(hunger, 0, 100);
        stamina = Mathf.Clamp(stamina, 0, 100);
        fullness = Mathf.Clamp(fullness, 0, 100);

        // Fullness 0 gives scale (0.25, 0.25, 0.25) and 100 gives (0.9, 0.275, 0.5).
        transform.localScale = new Vector3(
            Mathf.Lerp(0.25f, 0.9f, fullness / 100),
            Mathf.Lerp(0.25f, 0.275f, fullness / 100),
            Mathf.Lerp(0.25f, 0.5f, fullness / 100));

        speedModifier = Mathf.Lerp(1, 0.1f, fullness / 100);
        GetComponentInChildren<AllCompy>().anim.speed = Mathf.Lerp(1f, 0.1f, fullness / 100);

        // Damage peaks mid-fullness: sin is 0 at fullness 0 and 100, 1 at 50, so damage runs from
        // 1 up to 10; at 25, 0.707 to the 2.4 power is about 0.435, giving about 4.9.
        attackDamage = Mathf.Lerp(1f, 10f, Mathf.Pow(Mathf.Abs(Mathf.Sin(fullness / 100 * Mathf.PI)), 2.4f));

        // Nothing in this class clears isDead, and PlayerInput_Compy stops reading movement once
        // it is set.
        if (health <= 0) {
            GetComponent<AllCompy>().animations.Die();
            isDead = true;
        }

        Digest();

        UI();
    }

    public void Deficate() {

        fullness -= 20;
    }

    /// <summary>
    /// At default rates each frame with positive fullness removes 0.01 fullness and 0.05 stamina,
    /// adds 0.01 health and 0.01 experience, so fullness 100 lasts 10,000 frames.
    /// </summary>
    private void Digest() {
        if (fullness > 0) {
            fullness -= digestionRate;
            stamina += digestionStamina;
            health += digestionHealth;

            experience += digestionRate;
        }
    }
    public void Attack(BasicAI ai) {
        ai.health -= attackDamage;
        stamina -= attackStamina;
    }

    public void Eat(GameObject go) {
        fullness += 10;
        stamina -= 5;
    }

    private void UI() {
        healthImage.fillAmount = Mathf.Lerp(0.28f, 0.9f, health / 100);
        hungerImage.fillAmount = hunger / 100 / 2;
        staminaImage.fillAmount = stamina / 100 / 2;
        fullnessImage.fillAmount = fullness / 100 / 2;

        speed.text = speedModifier.ToString("F4");
        damage.text = attackDamage.ToString("F1");
        expeirenceText.text = experience.ToString("F2");
    }
}
