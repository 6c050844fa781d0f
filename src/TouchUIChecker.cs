using UnityEngine;

/// <summary>
/// Tells PoPongPlayer when a finger is on the UI (buttons, windows), so the board ignores that tap.
/// </summary>
public class TouchUIChecker : MonoBehaviour
{
	public bool isTouched(Vector2 screenPos)
	{
		return UICamera.Raycast(screenPos);
	}
}
