/*
 * Applies the inspector-set frame-rate cap to Unity once, when this component starts.
 */
using UnityEngine;

public class ApplicationConfig : MonoBehaviour
{
	public int targetFrame;
	
	void Start ()
	{
		Application.targetFrameRate = targetFrame;
	}
}
