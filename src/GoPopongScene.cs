using UnityEngine;
using Percent.Event;

public class GoPopongScene : MonoBehaviour {

    /// <summary>
    /// The handler body is empty, so clicking does nothing.
    /// </summary>
    public void onClick() {
    }
}
