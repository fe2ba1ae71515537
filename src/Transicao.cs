using UnityEngine;

/// <summary>
/// The transition scene: with action "Ir" it goes on to the festival.
/// </summary>
public class Transicao : MonoBehaviour
{
	public static string action;

	void Start()
	{
		if (action == "Ir")
		{
			Application.LoadLevel("Festival");
		}
	}
}
