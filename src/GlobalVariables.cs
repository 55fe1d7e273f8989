/*
 * Holds one static flag, Debug_FieldOfView, false by default, shared program-wide.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour {

    public static bool Debug_FieldOfView = false;

}
