/*
 * Serializable data for one purchasable kite: its name and cost text, prices in money and gold,
 * the sprites for its shop card, a click event, and the flight attributes (weights, line, tail,
 * reel and cut values) it supplies.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class BuyPipa 
{
	public string Name;
	public string Cost;
	public bool IsPromocao;
	public int Price;
	public int PriceOuro;
	public int ID;
	public Sprite Background;
	public Sprite ImageItem;
	public Sprite ColecaoItem;
	public Sprite Raridade;
	public bool RabiolaObrigatoria;
	public Sprite TirarRabiola;
	public Button.ButtonClickedEvent b_event;

	public float Peso;
	public float Peso_Armacao;
	public float Espessura;
	public float Aceleracao;
	public float GrossuraLinha;
	public float ResistenciaLinha;
	public float PesoRabiola;
	public float ResistenciaRabiola;
	public float CarretelDescarregar;
	public float CarretelVelocidade;
	public float Corte;
}
