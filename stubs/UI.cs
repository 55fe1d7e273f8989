// A plain stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): the image fill,
// the text and the button click that the game and its scene use.
using UnityEngine.Events;

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI {
    public class Image : MonoBehaviour {
        public float fillAmount;
    }

    public class Text : MonoBehaviour {
        public string text;
    }

    public class Button : MonoBehaviour {
        public UnityEvent onClick = new UnityEvent();
    }
}
