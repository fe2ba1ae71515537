/*
 * Swaps the shared scenario material's texture for the scenery at the given index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CelecaoCenario : MonoBehaviour
{
	public Material materialCenario;
	public Texture[] cenarios;

	public void ReturnCenario(int index)
	{
		materialCenario.mainTexture = cenarios[index];
	}
}
