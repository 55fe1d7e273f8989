/*
 * Three-way HDR bloom switch: Auto, On or Off, valued 0 to 2.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }
}
