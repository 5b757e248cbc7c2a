using UnityEngine;

/// <summary>
/// A tool's drag controller: letting go of the tool while this is enabled, or enabling this, takes
/// the tool back to its place on the tray.
/// </summary>
public class ToolController : MonoBehaviour
{
	private Vector3 trayPos;
	
	void Awake()
	{
		trayPos = transform.localPosition;
	}
	
	void OnEnable()
	{
		if(transform.localPosition != trayPos)
		{
			TweenPosition.Begin(this.gameObject, 0.5f, trayPos, false);
		}
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed && enabled)
		{
			// Picked up again on its way back: it follows the touch.
			GetComponent<TweenPosition>().enabled = false;
		}
		else if(enabled)
		{
			OnEnable();
		}
	}
}
