/*
 * The side of a tap or pad, with NONE as a third value.
 */
namespace Game {
    public enum Direction {
        LEFT,
        RIGHT,
        NONE
    }
}
