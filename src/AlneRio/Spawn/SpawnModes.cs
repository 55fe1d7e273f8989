/*
 * Names five spawn modes, from Normal through TimeSplitWave.
 */
namespace AlneRio.Spawn {
    public enum SpawnModes {
        Normal,
        Once,
        Wave,
        TimedWave,
        TimeSplitWave
    }

}
