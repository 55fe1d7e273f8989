/*
 * Ranks units in four levels, from Easy (0) to Boss (3).
 */
namespace AlneRio.Spawn {
    public enum UnitLevels {
        Easy,
        Medium,
        Hard,
        Boss
    }
}
