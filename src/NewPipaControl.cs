using UnityEngine;

public class NewPipaControl : MonoBehaviour
{
	/// <summary>
	/// Set by falling items; UpdateGUI asks for the score display to be redrawn.
	/// </summary>
	public static int fatorMultiplicacao = 1;
	public static bool UpdateGUI;
}
