/*
 * Maps mouse buttons to indexes, left 0, right 1, middle 2; internal to its namespace.
 */
using UnityEngine;

namespace obrivel {
    enum MouseButtonDown {
        MBD_LEFT = 0,
        MBD_RIGHT = 1,
        MBD_MIDDLE = 2
    }
}
