/*
 * Lists anti-aliasing methods: FXAA variants, NFAA, SSAA and DLAA, valued 0 to 6.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
    public enum AAMode
    {
        FXAA2,
        FXAA3Console,
        FXAA1PresetA,
        FXAA1PresetB,
        NFAA,
        SSAA,
        DLAA,
    }
}
