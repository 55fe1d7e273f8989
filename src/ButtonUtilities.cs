/*
 * Public one-argument methods that show, hide or flip a given GameObject's own active flag, and
 * one that quits the application.
 */
using UnityEngine;

public class ButtonUtilities : MonoBehaviour {

    public void GameObjectToggleActive(GameObject go) {
        go.SetActive(!go.activeSelf);
    }
    public void GameObjectSetActive(GameObject go) {
        go.SetActive(true);
    }
    public void GameObjectSetInactive(GameObject go) {
        go.SetActive(false);
    }

    public void ExitApplication() {
        Application.Quit();
    }
}
