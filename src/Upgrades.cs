using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The upgrade screen: the valor of the previewed paper, ornament, tail, kite, reel and line, in
/// that order. Loja writes a slot on each preview; they start from the keys value1 to value6.
/// </summary>
public class Upgrades : MonoBehaviour
{
	public int value1;
	public int value2;
	public int value3;
	public int value4;
	public int value5;
	public int value6;

	public Text[] valueTexts;

	void Awake()
	{
		value1 = PlayerPrefs.GetInt("value1");
		value2 = PlayerPrefs.GetInt("value2");
		value3 = PlayerPrefs.GetInt("value3");
		value4 = PlayerPrefs.GetInt("value4");
		value5 = PlayerPrefs.GetInt("value5");
		value6 = PlayerPrefs.GetInt("value6");
	}

	/// <summary>
	/// "Default" shows the six values on the screen's texts.
	/// </summary>
	public void CheckUpgrades(string tipo)
	{
		if (tipo == "Default")
		{
			int[] values = { value1, value2, value3, value4, value5, value6 };
			for (int i = 0; i < valueTexts.Length; i++)
			{
				valueTexts[i].text = values[i].ToString();
			}
		}
	}
}
