/*
 * Shows the assigned window object when pause is called.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public GameObject window;

    public void pause()
    {
        window.SetActive(true);
    }
}
