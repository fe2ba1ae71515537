// The garage (level Build) and the kite with its parts, which the shop and the festival hold too.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds the garage on Kite and LojaOn; Wheel comes last because it needs the Loja, and
	/// Navigation is called for its OtherConfiguration, whose LoadScene the three Abrir buttons
	/// below use.
	/// </summary>
	static void Build()
	{
		GameObject canvas = Ui("Canvas", null);
		Inventario inv = Kite(canvas);
		Loja loja = LojaOn(inv, canvas);
		loja.ParenteUniversal = new[] { Ui("Ornamentos", canvas).transform };
		// Three ornament entries: each has its own Background sprite, but all share the Colecao 0
		// and Comum sprites, and each gets its own empty ButtonClickedEvent.
		loja.MakeOrnamentos = new List<BuyPipa>();
		for (int i = 0; i < 3; i++)
		{
			loja.MakeOrnamentos.Add(new BuyPipa { Name = "Ornamento " + i, Background = new Sprite("Ornamento " + i), ColecaoItem = new Sprite("Colecao 0"), Raridade = new Sprite("Comum"), b_event = new Button.ButtonClickedEvent() });
		}
		// The parent of kite 0 is the Pipas root made by Kite, so the upper ornament sits beside
		// all four kites and moves with them.
		loja.OrnamentoSuperior = Object("OrnamentoSuperior", inv.PipasGameObject[0].transform.parent.gameObject);
		loja.OrnamentoSuperior.AddComponent<SpriteRenderer>().sprite = new Sprite("Ornamento Superior");
		loja.OrnamentoSuperior.SetActive(false);

		ButtonOn("OrnamentoOn", canvas, () => inv.ActiveOrnamento("Active"));
		ButtonOn("OrnamentoOff", canvas, () => inv.ActiveOrnamento("DeActive"));
		ButtonOn("CorRabiola", canvas, inv.canChangeColor);
		// The warning starts hidden, as do the two colour sliders below, which activeButtons
		// holds.
		inv.ColorIsNotOk = Label("ColorIsNotOk", canvas, "Esta rabiola nao muda de cor").gameObject;
		inv.ColorIsNotOk.SetActive(false);
		inv.activeButtons = new[] { inv.UiManagerAcess.FirstColor.gameObject, inv.UiManagerAcess.SecondColor.gameObject };
		foreach (GameObject slider in inv.activeButtons) slider.SetActive(false);
		ButtonOn("Salvar", canvas, () => inv.isPlayerPrefs("Set"));
		ButtonOn("AbrirLoja", canvas, () => inv.LoadScene("Loja"));
		ButtonOn("AbrirInventario", canvas, () => inv.LoadScene("Inventario"));
		ButtonOn("TrocarOrnamentoSuperior", canvas, () => loja.ActiveOrnamento(true));
		ButtonOn("SalvarOrnamento", canvas, loja.SaveInfo);
		OtherConfiguration nav = Navigation(inv, canvas);
		ButtonOn("AbrirAtributos", canvas, () => nav.LoadScene("Inventario"));
		ButtonOn("AbrirSelecao", canvas, () => nav.LoadScene("Selecao"));
		ButtonOn("AbrirMultijogador", canvas, () => nav.LoadScene("Multijogador"));
		Wheel(inv, loja, canvas);
	}

	static readonly string[] segments = { "Amarelo", "Verde", "Laranja", "Vermelho", "Rosa", "Azul" };

	/// <summary>The prize wheel: six segments that turn under the pointer (Palha), and Parar, which a
	/// tap on the screen stops it with.</summary>
	static void Wheel(Inventario inv, Loja loja, GameObject canvas)
	{
		// Tagged MainCamera so that Camera.main finds it; Host's tap command turns object
		// positions into screen points through Camera.main.
		GameObject camera = Object("Main Camera", null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Roda roda = Object("Roda", null).AddComponent<Roda>();
		roda.LojaAcess = loja;
		roda._speed = 20;
		roda._camera = Object("Camera da Roda", null).AddComponent<Camera>();
		roda.adsAcess = roda.gameObject.AddComponent<AdvertisementManager>();
		roda.Wheel = Object("Disco", null);
		roda.Wheel.transform.position = new Vector3(0, 0, 20);
		roda._rb = roda.Wheel.AddComponent<Rigidbody2D>();
		for (int k = 0; k < 6; k++)
		{
			GameObject segment = Object(segments[k], roda.Wheel);
			// Centres go clockwise from the top at radius 4: k = 0 is at 90 degrees, (0, 4); k = 1
			// at 30 degrees, (3.46, 2); k = 3 at -90 degrees, (0, -4). Neighbouring centres are 4
			// apart, so the radius-2 triggers just touch.
			double angle = (90 - 60 * k) * System.Math.PI / 180;
			segment.transform.localPosition = new Vector3(4 * (float)System.Math.Cos(angle), 4 * (float)System.Math.Sin(angle), 0);
			CircleCollider2D area = segment.AddComponent<CircleCollider2D>();
			area.isTrigger = true;
			area.radius = 2;
			Object("Premio", segment).AddComponent<SpriteRenderer>().sprite = new Sprite("Premio " + segments[k]);
		}
		roda.Wheel.SetActive(false);
		GameObject pointer = Object("Palha", null);
		// Where two segments meet, so it lies in exactly one of them.
		pointer.transform.position = new Vector3(0, 3.46f, 20);
		pointer.AddComponent<CircleCollider2D>().radius = 0.001f;
		pointer.GetComponent<CircleCollider2D>().isTrigger = true;
		Palha palha = pointer.AddComponent<Palha>();
		palha.inventoryAcess = inv;
		roda.Parar = Object("Parar", null).transform;
		roda.Parar.position = new Vector3(0, -7, 20);
		// Parar has a 3D SphereCollider, unlike the 2D triggers of the segments and the pointer.
		roda.Parar.gameObject.AddComponent<SphereCollider>().radius = 1;
		roda.SemConexao = Hidden("SemConexao", canvas, "Sem conexao");
		palha.Ganhou = Hidden("Ganhou", canvas, "Voce ganhou!");
		palha.PremioSprite = Ui("PremioSprite", canvas).AddComponent<Image>();
		GameObject girar = ButtonOn("GirarRoda", canvas, () => roda.ShowWheel(false)).gameObject;
		GameObject fechar = ButtonOn("FecharRoda", canvas, () => roda.ShowWheel(true)).gameObject;
		// Hide holds only GirarRoda, and Show holds the close button, pointer, Parar and prize
		// image, all switched off here, so of these only GirarRoda is visible at start.
		roda.Hide = new[] { girar };
		roda.Show = new[] { fechar, pointer, roda.Parar.gameObject, palha.PremioSprite.gameObject };
		foreach (GameObject g in roda.Show) g.SetActive(false);
	}

	/// <summary>GameManager with Inventario, the kites and their bridle, line, tail, reels and
	/// ornaments, and UiManager with its two colour sliders.</summary>
	static Inventario Kite(GameObject canvas)
	{
		// Shared by Build, Shop and Festival. GameManager and Inventario sit on one object, which
		// LojaOn relies on when it looks up the GameManager from the Inventario.
		var manager = new GameObject("GameManager");
		manager.AddComponent<GameManager>();
		Inventario inv = manager.AddComponent<Inventario>();
		inv.dinheiro_DINHEIRO = -593;
		inv.UiManagerAcess = Object("UiManager", null).AddComponent<UiManager>();
		inv.UiManagerAcess.FirstColor = Ui("CorPrimaria", canvas).AddComponent<Slider>();
		inv.UiManagerAcess.SecondColor = Ui("CorSecundaria", canvas).AddComponent<Slider>();
		inv.Arco_Iris = Rainbow(1);
		inv.Arco_Iris_Escuro = Rainbow(0.5f);

		inv.main_Material = new Material("Papel");
		// Five paper collections of five textures each, named Papel 0-0 to Papel 4-4.
		inv.ColecoesPapeis = Textures("Papel", 5, 5);
		GameObject pipas = Object("Pipas", null);
		pipas.transform.position = new Vector3(0, 10, 0);
		var kites = new List<GameObject>();
		inv.ColecoesPipas = new List<PipaMain>();
		// Two collections of two kites; kites gathers them collection by collection, so
		// PipasGameObject[2c + i] is Pipa c-i, and Pipa 1-0 is index 2.
		for (int c = 0; c < 2; c++)
		{
			var collection = new PipaMain { Colecoes = new GameObject[2] };
			for (int i = 0; i < 2; i++)
			{
				GameObject kite = collection.Colecoes[i] = Object("Pipa " + c + "-" + i, pipas);
				kite.AddComponent<Renderer>().sharedMaterial = inv.main_Material;
				// Bridle points spread with c and i: for Pipa 1-1, right is (2, 1, 0), left (-2,
				// 1, 0) and bottom (0, -2, 1).
				Object("Local Cabresto Direito", kite).transform.localPosition = new Vector3(1 + c, i, 0);
				Object("Local Cabresto Esquerdo", kite).transform.localPosition = new Vector3(-1 - c, i, 0);
				Object("Local Cabresto Baixo", kite).transform.localPosition = new Vector3(0, -1 - i, c);
				// Each kite's ornament is a child named Ornamento, which Shop finds by that name
				// on kite 0; the ornament and the kite both start inactive.
				GameObject ornamento = Object("Ornamento", kite);
				ornamento.AddComponent<SpriteRenderer>();
				ornamento.SetActive(false);
				kite.SetActive(false);
				kites.Add(kite);
			}
			inv.ColecoesPipas.Add(collection);
		}
		inv.PipasGameObject = kites.ToArray();
		inv.ColecoesOrnamento = Sprites("Ornamento", 1, 3);

		inv.CabrestoGeral = Object("Cabresto", null);
		inv.CabrestroDireito = Object("Cabresto Direito", inv.CabrestoGeral).transform;
		inv.CabrestroEsquerdo = Object("Cabresto Esquerdo", inv.CabrestoGeral).transform;
		inv.CabrestroBaixo = Object("Cabresto Baixo", inv.CabrestoGeral).transform;

		inv.Carretel = Object("Carretel", null).transform;
		// LocalLinha is a child of Pipas at local (0, -2, 0), so it follows the kites' root; Shop
		// hands its object to the Loja.
		inv.LocalLinha = Object("LocalLinha", pipas).transform;
		inv.LocalLinha.localPosition = new Vector3(0, -2, 0);
		inv.lineRenderer = Object("Linha", null).AddComponent<LineRenderer>();
		inv.main_Material_Linha = inv.lineRenderer.sharedMaterial = new Material("Linha");
		inv.ColecoesLinha = Textures("Linha", 1, 3);

		inv.CarretilhaColors = new[] { new Material("Carretilha Cor 1"), new Material("Carretilha Cor 2"), new Material("Carretilha Cor 3") };
		var reels = new GameObject[3];
		for (int i = 0; i < reels.Length; i++)
		{
			reels[i] = Object("Carretilha 0-" + i, inv.Carretel.gameObject);
			reels[i].SetActive(false);
		}
		inv.CarretilhasGameObject = reels;
		// The same reel array serves as CarretilhasGameObject and as the only reel collection.
		inv.ColecoesCarretilha = new List<PipaMain> { new PipaMain { Colecoes = reels } };

		// The tail hangs under RabiolaGeral; its Lider child gets a gravity-free Rigidbody and the
		// HingeJoint, and PontoRabiola, under Pipas, is a gravity-free body of its own.
		GameObject rabiola = Object("Rabiola", Object("RabiolaGeral", null));
		inv.Rabiola = new List<GameObject> { rabiola };
		GameObject lider = Object("Lider", rabiola);
		lider.AddComponent<Rigidbody>().useGravity = false;
		inv.RabiolaLider = lider.AddComponent<HingeJoint>();
		inv.RabiolaLocalJoint = Object("PontoRabiola", pipas).AddComponent<Rigidbody>();
		inv.RabiolaLocalJoint.useGravity = false;
		inv.RabiolaLocal = new[] { Decal("Sprite 1", rabiola), Decal("Sprite 2", rabiola) };
		inv.ColecoesRabiola = Sprites("Rabiola", 1, 5);
		return inv;
	}

	/// <summary>Loja beside Inventario, with the list button template (a prefab, so it sits under an
	/// inactive holder).</summary>
	static Loja LojaOn(Inventario inv, GameObject canvas)
	{
		// Links Loja and Inventario both ways; the GameManager is looked up on the Inventario's
		// object, where Kite adds it.
		Loja loja = Object("Loja", null).AddComponent<Loja>();
		loja.inventoryAcess = inv;
		inv.lojaAcess = loja;
		loja.managerAcess = inv.GetComponent<GameManager>();
		loja.uiManagerAcess = inv.UiManagerAcess;
		// An inactive holder keeps the button template out of Host's click and show, which only
		// take objects active in the hierarchy.
		GameObject prefabs = Object("Prefabs", null);
		prefabs.SetActive(false);
		loja.theButton = ItemButton("theButton", prefabs);
		return loja;
	}

	/// <summary>
	/// An item button: Button and InventoryButton on one UI object, three child images, and a
	/// discount badge that starts hidden with an empty label.
	/// </summary>
	static GameObject ItemButton(string name, GameObject parent)
	{
		GameObject g = Ui(name, parent);
		InventoryButton b = g.AddComponent<InventoryButton>();
		b.Y_ButtonEvent = g.AddComponent<Button>();
		b.Y_Item_image = Ui("Item", g).AddComponent<Image>();
		b.Y_Colecao = Ui("Colecao", g).AddComponent<Image>();
		b.Y_Raridade = Ui("Raridade", g).AddComponent<Image>();
		b.Desconto = Ui("Desconto", g);
		b.Desconto.AddComponent<Image>();
		b.Desconto.SetActive(false);
		b.DescontoText = Label("DescontoText", b.Desconto, "");
		return g;
	}

	static SpriteRenderer Decal(string name, GameObject parent)
	{
		GameObject g = Object(name, parent);
		g.tag = "RabiolaDecal";
		return g.AddComponent<SpriteRenderer>();
	}

	/// <summary>
	/// A plain GameObject with a Transform, not a RectTransform; SetParent with false keeps its
	/// local values, so any localPosition set later is relative to the parent.
	/// </summary>
	static GameObject Object(string name, GameObject parent)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		return g;
	}

	/// <summary>
	/// Six keys at times k / 5 (0, 0.2 ... 1): red, yellow, green, cyan, blue, magenta, each
	/// channel multiplied by light; at light 0.5 the key at 0.2 is (0.5, 0.5, 0).
	/// </summary>
	static Gradient Rainbow(float light)
	{
		var keys = new List<GradientColorKey>();
		float[,] hues = { { 1, 0, 0 }, { 1, 1, 0 }, { 0, 1, 0 }, { 0, 1, 1 }, { 0, 0, 1 }, { 1, 0, 1 } };
		for (int k = 0; k < 6; k++) keys.Add(new GradientColorKey(new Color(hues[k, 0] * light, hues[k, 1] * light, hues[k, 2] * light), k / 5f));
		return new Gradient { colorKeys = keys.ToArray() };
	}

	static List<ItemClass> Textures(string name, int collections, int items)
	{
		return Collections(collections, c => new ItemClass { Colecoes = Art(name, c, items, n => new Texture(n)) });
	}

	static List<ItemClassSprite> Sprites(string name, int collections, int items)
	{
		return Collections(collections, c => new ItemClassSprite { Colecoes = Art(name, c, items, n => new Sprite(n)) });
	}

	static List<T> Collections<T>(int collections, System.Func<int, T> make)
	{
		var list = new List<T>();
		for (int c = 0; c < collections; c++) list.Add(make(c));
		return list;
	}

	/// <summary>Blank placeholders named "name collection-item".</summary>
	static T[] Art<T>(string name, int collection, int items, System.Func<string, T> make)
	{
		var art = new T[items];
		// Sprites("Rabiola", 1, 5) yields Rabiola 0-0 to Rabiola 0-4.
		for (int i = 0; i < items; i++) art[i] = make(name + " " + collection + "-" + i);
		return art;
	}
}
