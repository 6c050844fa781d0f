/*
 * Deactivates the assigned target GameObject when quit is called.
 */
using UnityEngine;

public class Quiter : MonoBehaviour {
    public GameObject target;

    public void quit() {
        target.SetActive(false);
    }
}
