/*
 * Draws the lines from a tapped cell to the matched blocks. It uses the child LineAnimation
 * components in hierarchy order as left, right, up and down, and moves each start point 0.3 units
 * toward the side it is drawn to.
 */
using UnityEngine;

public class PoPongLine : MonoBehaviour 
{
	private LineAnimation[] lines;

	private void Awake()
	{
		// Needs at least four LineAnimation children, ordered left, right, up, down, to match the
		// indexes used below.
		lines = GetComponentsInChildren<LineAnimation>();
	}

	public void drawLeftLine(Vector3 src, Vector3 target)
	{
		src.x -= 0.3f;
		lines[0].play(src, target);
	}

	public void drawRightLine(Vector3 src, Vector3 target)
	{
		src.x += 0.3f;
		lines[1].play(src, target);
	}

	public void drawUpLine(Vector3 src, Vector3 target)
	{
		src.y += 0.3f;
		lines[2].play(src, target);
	}

	public void drawDownLine(Vector3 src, Vector3 target)
	{
		src.y -= 0.3f;
		lines[3].play(src, target);
	}
}
