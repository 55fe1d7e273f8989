/*
 * Reads input each frame to drive the player creature: picks one movement animation, shifts it
 * sideways, and handles bites, eating, dropping a Poop copy and action-bar slots. Start fetches
 * AllCompy, Animator, PlayerStats and FieldOfView from this same object; poop and actionBar must
 * be assigned. Bites and meals only touch fieldOfView.visibleTargets within biteRange, and stat
 * changes go through PlayerStats.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AlneRio;
using AlneRio.Inventory;

public class PlayerInput_Compy : MonoBehaviour {
    public FieldOfView fieldOfView;
    public PlayerStats playerStats;

    public float biteRange;

    public Animator anim;

    public AllCompy allCompy;

    /// <summary>
    /// Name of the attack state that last dealt damage; a hit lands only when the current attack
    /// state differs, so one swing hurts once and only the first enemy reached.
    /// </summary>
    public string currentAnimation;

    public Poop poop;

    public ActionBar actionBar;

    private void Start() {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        allCompy = GetComponent<AllCompy>();
        anim = GetComponent<Animator>();
        playerStats = GetComponent<PlayerStats>();
        fieldOfView = GetComponent<FieldOfView>();
    }

    private void Update() {
        // Runs before the death check, so the cursor can still be freed after dying.
        if (Input.GetKeyDown(KeyCode.BackQuote) || Input.GetKeyDown(KeyCode.Escape)) {
            Cursor.visible = !Cursor.visible;
            Cursor.lockState = Cursor.visible ? CursorLockMode.None : CursorLockMode.Locked;
        }

        if (playerStats.isDead) {
            return;
        }

        // A visible cursor counts as paused: the creature idles and no other keys are read.
        if (Cursor.visible) {
            allCompy.animations.Idle();
            return;
        }

        // One animation per frame, by priority: jump, run (Fire3 with forward input), walk, step
        // back, strafe left, strafe right, idle; jump plus forward plays only Jump.
        if (Input.GetButton("Jump")) {
            allCompy.animations.Jump();
        } else if (Input.GetButton("Fire3") && Input.GetAxis("Vertical") > 0) {
            allCompy.animations.Run();
        } else if (Input.GetAxis("Vertical") > 0) {
            allCompy.animations.Walk();
        } else if (Input.GetAxis("Vertical") < 0) {
            allCompy.animations.StepBack();
        } else if (Input.GetAxis("Horizontal") < 0) {
            allCompy.animations.StrafeLeft();
        } else if (Input.GetAxis("Horizontal") > 0) {
            allCompy.animations.StrafeRight();
        } else {
            allCompy.animations.Idle();
        }

        // Sideways shift is 0.025 units per frame times speedModifier; at fullness 50 the modifier
        // is 0.55, giving 0.01375.
        if (Input.GetAxis("Horizontal") < 0) {
            transform.Translate(Vector3.left * 0.025f * playerStats.speedModifier);
        } else if (Input.GetAxis("Horizontal") > 0) {
            transform.Translate(Vector3.right * 0.025f * playerStats.speedModifier);
        }

        anim.SetInteger("Idle", 0);
        anim.SetBool("Attack", false);
        if (Input.GetButton("Fire1")) {
            anim.SetBool("Attack", true);
            
            foreach (GameObject go in fieldOfView.visibleTargets) {
                if (go == null) {
                    continue;
                }
                if (Vector3.Distance(transform.position, go.transform.position) < biteRange) {
                    BasicAI enemy = go.GetComponentInParent<BasicAI>();
                    if (enemy != null) {
                        string curAni = allCompy.getCurrentAnimatorState0(new string[] { "Comp|AttackA", "Comp|AttackB", "Comp|GroundAttack", "Comp|RunAttackA", "Comp|RunAttackB", "Comp|JumpAttack", "Comp|RunAttackA", "Comp|OnDinoAttack", "Comp|JumpLoopAttack" });
                        if (curAni != null && currentAnimation != curAni) {
                            currentAnimation = curAni;
                            playerStats.Attack(enemy);
                        }
                    }
                }
            }
        } else if (Input.GetKeyDown(KeyCode.E)) {
            // Reached only when Fire1 is not held; with no carcass in range, E chirps instead.
            if (CanEat()) {
                Eat();
            } else {
                allCompy.animations.Chirp();
            }
        } else if (Input.GetKeyDown(KeyCode.X)) {
            allCompy.animations.Duck();
            Instantiate(poop.gameObject).transform.position = transform.position;

            playerStats.Deficate();
        } else {
            // Stamina regains 0.1 a frame only when no attack is held and neither E nor X was
            // pressed; PlayerStats clamps it next frame.
            playerStats.stamina += 0.1f;
        }

        // Keys 1 to 9 use slots 1 to 9 and 0 uses slot 10, every frame the key stays down; the
        // earlier key in this chain wins.
        if (Input.GetKey(KeyCode.Alpha1)) {
            actionBar.Use(1);
        } else if (Input.GetKey(KeyCode.Alpha2)) {
            actionBar.Use(2);
        } else if (Input.GetKey(KeyCode.Alpha3)) {
            actionBar.Use(3);
        } else if (Input.GetKey(KeyCode.Alpha4)) {
            actionBar.Use(4);
        } else if (Input.GetKey(KeyCode.Alpha5)) {
            actionBar.Use(5);
        } else if (Input.GetKey(KeyCode.Alpha6)) {
            actionBar.Use(6);
        } else if (Input.GetKey(KeyCode.Alpha7)) {
            actionBar.Use(7);
        } else if (Input.GetKey(KeyCode.Alpha8)) {
            actionBar.Use(8);
        } else if (Input.GetKey(KeyCode.Alpha9)) {
            actionBar.Use(9);
        } else if (Input.GetKey(KeyCode.Alpha0)) {
            actionBar.Use(10);
        }
    }

    /// <summary>
    /// True when a visible target in bite range belongs to a BasicAI with health at or below zero.
    /// </summary>
    private bool CanEat() {
        foreach (GameObject go in fieldOfView.visibleTargets) {
            if (Vector3.Distance(transform.position, go.transform.position) < biteRange) {
                BasicAI enemy = go.GetComponentInParent<BasicAI>();
                if (enemy != null && enemy.health <= 0) {
                    Debug.Log(go);
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Eats only the first such carcass: drops it from its spawner's list so that spawner no longer
    /// counts it and may spawn again, destroys it two seconds later and adds fullness through
    /// PlayerStats.Eat.
    /// </summary>
    private void Eat() {
        foreach (GameObject go in fieldOfView.visibleTargets) {
            if (Vector3.Distance(transform.position, go.transform.position) < biteRange) {
                BasicAI enemy = go.GetComponentInParent<BasicAI>();
                if (enemy != null && enemy.health <= 0) {
                    allCompy.animations.Eat();
                    enemy.spawner.compies.Remove(enemy);

                    Destroy(enemy.gameObject, 2);
                    playerStats.Eat(go);
                    // Untagged, the carcass drops out of the field of view and can't be eaten again.
                    go.tag = "Untagged";

                    break;
                }
            }
        }
    }
 }
