// The scenes, built in code as the editor's Inspector would have set them. Art is blank
// placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Host.Start plays this scene, so it has to be one of the names registered below.
	/// </summary>
	public const string first = "Menu";

	/// <summary>
	/// Scene names map to builders: Loja builds the shop, Inventario the attributes screen and
	/// Transicao the transition.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Loading", Loading);
		Engine.RegisterScene("Build", Build);
		Engine.RegisterScene("Loja", Shop);
		Engine.RegisterScene("Inventario", Attributes);
		Engine.RegisterScene("Selecao", Selecao);
		Engine.RegisterScene("Transicao", Transition);
		Engine.RegisterScene("Festival", Festival);
		Engine.RegisterScene("Multijogador", Multiplayer);
	}

	/// <summary>The first menu: New game and Continue, then the name field and Start.</summary>
	static void Menu()
	{
		var menu = new GameObject("FirstMenu").AddComponent<FirstMenu>();
		GameObject canvas = Ui("Canvas", null);
		GameObject iniciais = Ui("MenusIniciais", canvas);
		ButtonOn("NovoJogo", iniciais, menu.NewGame);
		menu.Continue = ButtonOn("Continuar", iniciais, () => menu.LoadScene("Loading"));
		// Continuar starts not interactable, so Host lists it as such and refuses to click it.
		menu.Continue.interactable = false;
		GameObject ativar = Ui("Ativar", canvas);
		// The name field and Comecar start hidden, held in Ativar beside MenusIniciais.
		ativar.SetActive(false);
		Label("Titulo", ativar, "Nome do jogador");
		menu.textAcess = Ui("Nome", ativar).AddComponent<InputField>();
		ButtonOn("Comecar", ativar, menu.Comecar);
		menu.MenusIniciais = new[] { iniciais };
		menu.Ativar = new[] { ativar };
	}

	/// <summary>The loading screen, which goes on to Build.</summary>
	static void Loading()
	{
		new GameObject("Gomenu").AddComponent<Gomenu>();
		Label("Carregando", Ui("Canvas", null), "Carregando...");
	}

	static GameObject Ui(string name, GameObject parent)
	{
		// UI objects get a RectTransform, unlike those made by Object.
		var g = new GameObject(name, typeof(RectTransform));
		if (parent != null) g.transform.SetParent(parent.transform, false);
		return g;
	}

	static Text Label(string name, GameObject parent, string text)
	{
		Text label = Ui(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Button ButtonOn(string name, GameObject parent, Action onClick)
	{
		Button button = Ui(name, parent).AddComponent<Button>();
		// Returns the Button so callers can keep it or switch it off.
		button.onClick.AddListener(onClick);
		return button;
	}
}
