/*
 * Loads the scene named by target, in Unity's default single mode, when move is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneMover : MonoBehaviour {
    public string target;

    public void move() {
        SceneManager.LoadScene(target);
    }
}
