/*
 * Two settings levels with explicit values, Basic 0 and Complex 1.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }
}
