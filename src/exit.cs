using UnityEngine;

/// <summary>
/// Quits the game; MenuControllers.ExitFromMain finds it in the menu scene.
/// </summary>
public class exit : MonoBehaviour
{
	public void Exit()
	{
		Application.Quit ();
	}
}
