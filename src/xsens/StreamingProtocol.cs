/*
 * Message type codes for a streaming protocol: pose and tag formats numbered 1 to 5, then metadata
 * types 10 to 13, with 6 to 9 undefined.
 */
using UnityEngine;

namespace xsens {
    public enum StreamingProtocol {
        SPPoseEuler = 1,
        SPPoseQuaternion = 2,
        SPPosePositions = 3,
        SPTagPositionsLegacy = 4,

        SPPoseUnity3D = 5,
        SPMetaScalingLegacy = 10,
        SPMetaPropInfoLegacy = 11,

        SPMetaMoreMeta = 12,
        SPMetaScaling = 13,
    }
}
