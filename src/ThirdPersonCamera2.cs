using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


/// <summary>
/// Third-person orbit camera: yaw on this rig, tilt on the pivot child, and the mouse wheel moves
/// the camera along local X.
/// </summary>
public class ThirdPersonCamera2 : MonoBehaviour {
    private float m_LookAngle;                    // The rig's y axis rotation.
    private float m_TiltAngle;                    // The pivot's z axis rotation.
    private const float Y_ANGLE_MIN = 0f;
    private const float Y_ANGLE_MAX = 50f;
    public float distance = 10.0f;
    const float k_GroundRayLength = 1.1f;
    public Camera cam;
    public float sensitivityX = 4.0F;
    public float sensitivityY = 1.0F;
    const float k_LookDistance = 100f; 
    public Transform lookAt;
    public Transform camTransform;
    public float currentY = 10.0f;
    public GameObject pivot;
    public float currentX = 0.0F;
    public bool jumpable = false;
    [SerializeField] [Range(0f, 10f)] private float m_TurnSpeed = 1.5f;   // How fast the rig will rotate from user input.
    [SerializeField] private float m_TurnSmoothing = 0.0f;   // How much smoothing to apply to the turn input, to reduce mouse-turn jerkiness
    [SerializeField] private float m_TiltMax = 75f;          // The maximum value of the z axis rotation of the pivot.
    [SerializeField] private float m_TiltMin = 45f;          // The minimum value of the z axis rotation of the pivot.
    [SerializeField] private bool m_VerticalAutoReturn = false; // set wether or not the vertical axis auto returns
    private Vector3 m_PivotEulers;
    private Quaternion m_PivotTargetRot;
    private Quaternion m_TransformTargetRot;

    void Start() {
        if (cam == null) {
            cam = Camera.main;
        }
        camTransform = cam.transform;
    }

    void Update() {
        // Rotation and zoom stop while the cursor is freed for menus.
        if (Cursor.visible) {
            return;
        }
        
        HandleRotationMovement();

        // Zoom has no limit, so the camera can pass through the target.
        cam.transform.localPosition += new Vector3(Input.GetAxis("Mouse ScrollWheel"), 0, 0) * 10.0f;
    }

    private void HandleRotationMovement() {
        // Skips rotation while the game is paused via a zero time scale.
        if (Time.timeScale < float.Epsilon) {
            return;
        }

        // Read the user input
        var x = CrossPlatformInputManager.GetAxis("Mouse X");
        var y = -CrossPlatformInputManager.GetAxis("Mouse Y");

        // Adjust the look angle by an amount proportional to the turn speed and horizontal input.
        m_LookAngle += x*m_TurnSpeed;

        // Rotate the rig (the root object) around Y axis only:
        m_TransformTargetRot = Quaternion.Euler(0f, m_LookAngle, 0f);

        // Auto-return maps input straight to a tilt angle; otherwise input accumulates and is
        // clamped to [-m_TiltMin, m_TiltMax].
        if (m_VerticalAutoReturn) {
            // vertical input is directly mapped to tilt value, so it springs back automatically when the look input is released
            // we have to test whether above or below zero because we want to auto-return to zero even if min and max are not symmetrical.
            m_TiltAngle = y > 0 ? Mathf.Lerp(0, -m_TiltMin, y) : Mathf.Lerp(0, m_TiltMax, -y);
        } else {
            // otherwise we adjust the current angle based on Y mouse input and turn speed
            m_TiltAngle -= y*m_TurnSpeed;
            // and make sure the new value is within the tilt range
            m_TiltAngle = Mathf.Clamp(m_TiltAngle, -m_TiltMin, m_TiltMax);
        }

        // Tilt input around Z is applied to the pivot (the child of this object)
        m_PivotTargetRot = Quaternion.Euler(m_PivotEulers.x, m_PivotEulers.y - 90f, m_TiltAngle);

        // Zero smoothing snaps to the target rotation; positive values ease toward it each frame.
        if (m_TurnSmoothing > 0) {
            pivot.transform.localRotation = Quaternion.Slerp(pivot.transform.localRotation, m_PivotTargetRot, m_TurnSmoothing * Time.deltaTime);
            transform.localRotation = Quaternion.Slerp(transform.localRotation, m_TransformTargetRot, m_TurnSmoothing * Time.deltaTime);
        } else {
            pivot.transform.localRotation = m_PivotTargetRot;
            transform.localRotation = m_TransformTargetRot;
        }
    }
}
