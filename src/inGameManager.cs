using UnityEngine;

public class inGameManager : MonoBehaviour
{
	/// <summary>
	/// Static, so the festival scene can read it after the load.
	/// </summary>
	public static bool StartGame;
}
