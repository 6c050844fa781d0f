using UnityEngine;

/// <summary>
/// Wired to the tutorial window's close button, beside GameManager.onDoneTutorial: records the two
/// tutorial flags (GameManager reads "didTutorial", PoPongStarter "didTutorial1"), gives touch back
/// to the board and closes the window.
/// </summary>
public class PoPongTutorial : MonoBehaviour
{
	public Lean.Touch.LeanTouch leanTouch;
	public WindowManager windowManager;

	public void onDone()
	{
		PrefManager.instance.setIntValue("didTutorial", 1);
		PlayerPrefs.SetInt("didTutorial1", 1);
		leanTouch.enabled = true;
		windowManager.hide(WindowManager.TUTORIAL);
	}
}
