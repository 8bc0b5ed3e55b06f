/*
 * Loads a scene by name through Unity's Application.LoadLevel.
 */
using UnityEngine;

public class GameManager {

    public static void LoadLevel(string name) {
        Application.LoadLevel(name);
    }
}
