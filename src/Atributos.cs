/*
 * Holds the kite's attribute values for the inventory screen. Awake loads them from PlayerPrefs
 * when the Inventario scene is active. Start shows the money and gold counts once. Update
 * recomputes the total weight and refreshes the attribute labels every frame. SaveInfo writes the
 * attribute floats back under the same keys Awake reads, so other code that changes the public
 * fields between those calls persists its changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Atributos : MonoBehaviour 
{
	public Text Nome;
	public Text DinheiroText;
	private int Dinheiro;
	private int Ouro;
	public Text OuroText;

	public float GrossuraLinha;
	public float Aceleracao;
	public Text AtributoAceleracao;
	public float PesoTotal;
	public float PesoPapel;
	public float PesoArmacao;
	public float PesoRabiola;
	public float ResistenciaLinhaAtributo;

	public Text AtributoTotal_PESO;
	public Text AtributoPapel_PESO;
	public Text AtributoArmacao_PESO;
	public Text GrossuraLinhaText;
	public Image TirarRabiola;

	void Awake () 
	{
		// In any other scene nothing is loaded, so the fields keep their Inspector values. A key
		// that was never saved reads as 0.
		if(Application.loadedLevelName == "Inventario")
		{
			GrossuraLinha = PlayerPrefs.GetFloat("GrossuraLinha");
			ResistenciaLinhaAtributo = PlayerPrefs.GetFloat("ResistenciaLinhaAtributo");
			Nome.text = PlayerPrefs.GetString ("PlayerName");
			PesoArmacao = PlayerPrefs.GetFloat("PesoArmacao");
			Aceleracao = PlayerPrefs.GetFloat("Aceleracao");
			Dinheiro = PlayerPrefs.GetInt ("dinheiro_DINHEIRO");
			Ouro = PlayerPrefs.GetInt ("dinheiro_OURO");
			PesoPapel = PlayerPrefs.GetFloat("PesoPapel");
			PesoRabiola = PlayerPrefs.GetFloat("PesoRabiola");

		}
	}

	void Start ()
	{
		// Money and gold are shown only here, so later changes to them do not refresh these
		// labels.
		OuroText.text = Ouro.ToString ();
		DinheiroText.text = Dinheiro.ToString ();	
	}

	void Update () 
	{
		PesoTotal = PesoPapel + PesoArmacao + PesoRabiola;
		// The label shows thickness plus resistance, so 2 and 1.5 display as 3.5.
		GrossuraLinhaText.text = (GrossuraLinha + ResistenciaLinhaAtributo).ToString ();
		AtributoAceleracao.text = Aceleracao.ToString ();
		AtributoPapel_PESO.text = PesoPapel.ToString ();
		AtributoTotal_PESO.text = PesoTotal.ToString ();
		AtributoArmacao_PESO.text = PesoArmacao.ToString ();
	}

	public void SaveInfo()
	{
		print ("Saved");
		PlayerPrefs.SetFloat("Aceleracao", Aceleracao);
		PlayerPrefs.SetFloat("PesoArmacao", PesoArmacao);
		PlayerPrefs.SetFloat ("PesoPapel", PesoPapel);
		PlayerPrefs.SetFloat ("PesoRabiola", PesoRabiola);
		// PesoTotal is the sum from the latest Update and is not recomputed here.
		PlayerPrefs.SetFloat ("PesoTotal", PesoTotal);
		PlayerPrefs.SetFloat("GrossuraLinha", GrossuraLinha);
		PlayerPrefs.SetFloat("ResistenciaLinhaAtributo", ResistenciaLinhaAtributo);

	}
}
