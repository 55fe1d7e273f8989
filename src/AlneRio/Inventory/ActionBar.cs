using UnityEngine;
using UnityEngine.UI;

namespace AlneRio.Inventory {
    /// <summary>
    /// The action bar's ten slot buttons, used from the number keys.
    /// </summary>
    public class ActionBar : MonoBehaviour {
        public Button[] slots;

        /// <summary>
        /// Clicks slot 1 to 10.
        /// </summary>
        public void Use(int slot) {
            slots[slot - 1].onClick.Invoke();
        }
    }
}
