using UnityEngine;

/// <summary>
/// The lobby's first-run tutorial. isEditComplete is set once its edit step is done; nothing in this
/// version runs the tutorial, so it stays false.
/// </summary>
public class ActiveTutorial : MonoBehaviour
{
    public static bool isEditComplete;
}
