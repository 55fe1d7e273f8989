/*
 * Chooses how bloom combines with the image: Screen 0 or Add 1.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }
}
