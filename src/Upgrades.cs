using UnityEngine;

/// <summary>
/// The upgrade screen: the valor of the previewed paper, ornament, tail, kite, reel and line.
/// </summary>
public class Upgrades : MonoBehaviour
{
	public int value1;
	public int value2;
	public int value3;
	public int value4;
	public int value5;
	public int value6;

	public void CheckUpgrades(string tipo)
	{
	}
}
