using UnityEngine;

/// <summary>
/// The compy creature, on the player and on the compies: plays its animation states and tells the
/// current one.
/// </summary>
public class AllCompy : MonoBehaviour {
    public Animator anim;

    public Animations animations;

    private void Start() {
        anim = GetComponent<Animator>();
        animations = new Animations(anim);
    }

    /// <summary>
    /// The one of the names that the animator's current layer 0 state has, else null.
    /// </summary>
    public string getCurrentAnimatorState0(string[] names) {
        foreach (string name in names) {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName(name)) {
                return name;
            }
        }
        return null;
    }

    /// <summary>
    /// Plays the compy model's "Comp|..." states by name.
    /// </summary>
    public class Animations {
        private Animator anim;

        public Animations(Animator anim) {
            this.anim = anim;
        }

        public void Idle() { anim.Play("Comp|Idle"); }
        public void Jump() { anim.Play("Comp|Jump"); }
        public void Run() { anim.Play("Comp|Run"); }
        public void Walk() { anim.Play("Comp|Walk"); }
        public void StepBack() { anim.Play("Comp|StepBack"); }
        public void StrafeLeft() { anim.Play("Comp|StrafeLeft"); }
        public void StrafeRight() { anim.Play("Comp|StrafeRight"); }
        public void Chirp() { anim.Play("Comp|Chirp"); }
        public void Duck() { anim.Play("Comp|Duck"); }
        public void Eat() { anim.Play("Comp|Eat"); }
        public void Die() { anim.Play("Comp|Die"); }
    }
}
