/*
 * Builds and persists the player's kite setup: paper texture, kite model, bridle points, line,
 * tail, reel and top ornament. Awake reads every saved choice from PlayerPrefs through
 * isPlayerPrefs("Get") and then calls MakeKite with a section name. The static currentScene
 * decides which sections are applied and whether bridle, line and ornament buttons are touched.
 * MakeKite("All") runs the sections in a fixed order: Texture, Pipa, Linha, Rabiola, Carretilha,
 * OrnamentoSuperior. The ornament section depends on the kite that the Pipa section or an earlier
 * call activated. Selections are plain index pairs into the Colecoes lists, so a saved index past
 * a list's end throws when applied.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Inventario : MonoBehaviour
{
    [Header("Configuração Geral")]
    public static string currentScene;
    public int dinheiro_OURO;
    public int dinheiro_DINHEIRO;
    public GameObject CabrestoGeral;
    public UiManager UiManagerAcess;
    public Loja lojaAcess;

    [Header("Configuração das Pipas")]
    public int colecaoPipaId;
    public int colecaoPipaIndex;
    public GameObject[] PipasGameObject;

    [Header("Configuração das Rabiolas")]
    public Sprite[] rabiolaSprite;
    public SpriteRenderer[] RabiolaLocal;
    public HingeJoint RabiolaLider;
    public Rigidbody RabiolaLocalJoint;
    /// <summary>
    /// 0 lets the tail take the two gradient colors, 1 forces both tail sprites to white; other
    /// values leave colors untouched.
    /// </summary>
    public int IsChangeColor;
    public int colecaoRabiolaId;
    public int colecaoRabiolaIndex;
    /// <summary>
    /// When 0, MakeKite re-enables Rabiola[0]; no shown code disables it from this value.
    /// </summary>
    public int removeRabiola;
    /// <summary>
    /// Positions on the Arco_Iris gradient, with 0 treated as plain white rather than the
    /// gradient's start color.
    /// </summary>
    public float currentColor1;
    public float currentColor2;

    public Gradient Arco_Iris;
    public Gradient Arco_Iris_Escuro;

    [Header("Configuração dos Papeis")]
    public Material main_Material;
    [HideInInspector]
    public int colecaoIndex;
    [HideInInspector]
    public int colecaoId;

    public int colecaoOrnamentoId;
    public int colecaoornamentoIndex;

    public SpriteRenderer OrnamentoLocal;
    public string isShowOrnamento;

    [Header("Cabresto")]
    public Transform CabrestroDireito;
    public Transform CabrestroEsquerdo;
    public Transform CabrestroBaixo;
    public Transform CabrestroLocalEsquerdo;
    public Transform CabrestroLocalDireito;
    /// <summary>
    /// Private and not serialized, so it is only valid after MakeKite has run the Pipa section in
    /// Inventario or Null mode.
    /// </summary>
    Transform CabrestroLocalBaixo;

    public Material main_Material_Linha;
    public LineRenderer lineRenderer;
    public Transform LocalLinha;
    public int colecaoLinhaId;
    public int colecaoLinhaIndex;
    public float lineColor;
    /// <summary>
    /// Stored ten times larger than the width actually applied, so 0.3 draws a 0.03-wide line.
    /// </summary>
    public float lineWidth;

    [Header("Configuração das Carretilhas")]
    public Transform Carretel;
    public GameObject[] CarretilhasGameObject;
    public Material[] CarretilhaColors;

    public float carretelColor1;
    public float carretelColor2;
    public float carretelColor3;

    public int colecaoCarretilhaId;
    public int colecaoCarretilhaIndex;
    /// <summary>
    /// Loaded from PlayerPrefs; a missing key reads as 0, which together with the money check in
    /// isPlayerPrefs triggers the first-run defaults.
    /// </summary>
    int isFirstTime;
    public bool isEditMode;
    public GameObject[] RabiolaTry;

    [Header("[RABIOLA] - Configuração do botão de trocar de cor da Rabiola")]
    public GameObject ColorIsNotOk;
    public GameObject[] activeButtons;

    public List<PipaMain> ColecoesPipas = new List<PipaMain>();
    public List<GameObject> Rabiola = new List<GameObject>();
    public List<ItemClassSprite> ColecoesRabiola = new List<ItemClassSprite>();
    public List<ItemClass> ColecoesPapeis = new List<ItemClass>();

    [Header("Configuração do Ornamento Superior")]
    public List<ItemClassSprite> ColecoesOrnamento = new List<ItemClassSprite>();

    [Header("Configuração da Linha")]
    public List<ItemClass> ColecoesLinha = new List<ItemClass>();
    public List<PipaMain> ColecoesCarretilha = new List<PipaMain>();

    void Awake()
    {
        // Reset before loading prefs so these scenes always build the full kite, whatever mode a
        // previous scene left in the static field.
        if (Application.loadedLevelName == "Build" || Application.loadedLevelName == "Festival")
        {
            currentScene = "Null";
        }

        // Must run before the slider values and MakeKite below, because every index and color they
        // use comes from the saved prefs.
        isPlayerPrefs("Get");
        if (Application.loadedLevelName != "Festival")
        {
            UiManagerAcess.FirstColor.value = currentColor1;
            UiManagerAcess.SecondColor.value = currentColor2;

        }

        // Runs after the reset above, so Selecao ends in "Other" mode, which matches none of the
        // MakeKite branches below.
        if (Application.loadedLevelName == "Selecao")
        {
            currentScene = "Other";
        }

        if (currentScene == "Inventario" || currentScene == "Null")
        {

            MakeKite("All");
        }
        if (currentScene == "Loja")
        {
            MakeKite("Carretilha");
        }
        // In Inventario the tail's hinge is attached to the kite's joint and its grandparent is
        // moved onto that joint; in Loja the tail is parked at a fixed position and the bridle is
        // hidden.
        if (currentScene == "Inventario")
        {
            RabiolaLider.connectedBody = RabiolaLocalJoint;
            RabiolaLider.transform.parent.parent.position = RabiolaLocalJoint.transform.position;
            Rabiola[0].transform.root.gameObject.SetActive(true);
        }
        else if (currentScene == "Loja")
        {
            Rabiola[0].transform.parent.position = new Vector3(-6.25f,12.5f,3.3f);
            CabrestoGeral.SetActive(false);
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Stretches the two-point line from the reel to the kite's line anchor; Update calls it every
    /// frame in Inventario and Null modes so the line follows both ends.
    /// </summary>
    public void UpdateLineRenderer()
    {
        lineRenderer.SetPosition(0, Carretel.position);
        lineRenderer.SetPosition(1, LocalLinha.position);

    }

    /// <summary>
    /// Applies one part of the kite named by Tipo, or every part for "All"; unknown names do
    /// nothing. Each section reads the index fields loaded by isPlayerPrefs, so callers change
    /// those fields first and then call this.
    /// </summary>
    public void MakeKite(string Tipo)
    {
        if (Tipo == "Texture" || Tipo == "All")
        {
            main_Material.mainTexture = ColecoesPapeis[colecaoIndex].Colecoes[colecaoId];

        }
        if (Tipo == "Pipa" || Tipo == "All")
        {
            // Every kite model is hidden first so only the selected one stays active, even if
            // several were left on.
            for (int a = 0; a < PipasGameObject.Length; a++)
            {
                if (PipasGameObject[a].activeSelf)
                {
                    PipasGameObject[a].SetActive(false);
                }
            }
            ColecoesPipas[colecaoPipaIndex].Colecoes[colecaoPipaId].SetActive(true);
            // The bridle anchors are children of the selected kite, looked up by name; a kite
            // lacking any of the three children throws here.
            if (currentScene == "Inventario" || currentScene == "Null")
            {
                CabrestroLocalDireito = ColecoesPipas[colecaoPipaIndex].Colecoes[colecaoPipaId].transform.FindChild("Local Cabresto Direito").transform;
                CabrestroLocalEsquerdo = ColecoesPipas[colecaoPipaIndex].Colecoes[colecaoPipaId].transform.FindChild("Local Cabresto Esquerdo").transform;
                CabrestroLocalBaixo = ColecoesPipas[colecaoPipaIndex].Colecoes[colecaoPipaId].transform.FindChild("Local Cabresto Baixo").transform;
                CabrestroDireito.transform.position = CabrestroLocalDireito.position;
                CabrestroEsquerdo.transform.position = CabrestroLocalEsquerdo.position;
                CabrestroBaixo.transform.position = CabrestroLocalBaixo.position;
            }
        }
        if (Tipo == "Linha" || Tipo == "All")
        {
            if (Application.loadedLevelName != "Loja" && Application.loadedLevelName != "Festival")
            {
                lineRenderer.SetPosition(0, Carretel.position);
                lineRenderer.SetPosition(1, LocalLinha.position);
            }
            // A lineColor of 0 means white. Any other value samples the gradient, for example 0.5
            // gives the gradient's midpoint color for both line ends and the line material.
            if (lineColor != 0)
            {
                lineRenderer.SetColors(Arco_Iris.Evaluate(lineColor), Arco_Iris.Evaluate(lineColor));
                main_Material_Linha.color = Arco_Iris.Evaluate(lineColor);
            }
            else
            {
                lineRenderer.SetColors(Color.white, Color.white);
                main_Material_Linha.color = Color.white;
            }
            lineRenderer.SetWidth(lineWidth / 10, lineWidth / 10);
        }
        if (Tipo == "Rabiola" || Tipo == "All")
        {
            // The same tail sprite goes on every renderer in RabiolaLocal; coloring per sprite
            // name happens in RabiolaColor.
            for (int b = 0; b < RabiolaLocal.Length; b++)
            {
                RabiolaLocal[b].sprite = ColecoesRabiola[colecaoRabiolaIndex].Colecoes[colecaoRabiolaId];
            }

            if (removeRabiola == 0 && !Rabiola[0].activeSelf)
            {
                Rabiola[0].SetActive(true);
            }

            RabiolaColor(currentColor1, currentColor2);

        }
        if (Tipo == "Carretilha" || Tipo == "All")
        {
            // The first two reel materials use the normal gradient and the third the darker one,
            // all sampled at their saved positions.
            CarretilhaColors[0].color = Arco_Iris.Evaluate(carretelColor1);
            CarretilhaColors[1].color = Arco_Iris.Evaluate(carretelColor2);
            CarretilhaColors[2].color = Arco_Iris_Escuro.Evaluate(carretelColor3);
            for (int d = 0; d < CarretilhasGameObject.Length; d++)
            {
                if (CarretilhasGameObject[d].activeSelf)
                {
                    CarretilhasGameObject[d].SetActive(false);
                }
            }

            ColecoesCarretilha[colecaoCarretilhaIndex].Colecoes[colecaoCarretilhaId].SetActive(true);
        }

        if (Tipo == "OrnamentoSuperior" || Tipo == "All")
        {
            // Outside Loja the ornament renderer is re-found on the active kite, so this needs the
            // Pipa section to have selected it. In Loja the renderer already held in
            // OrnamentoLocal is used.
            if (currentScene != "Loja")
            {
                OrnamentoLocal = ColecoesPipas[colecaoPipaIndex].Colecoes[colecaoPipaId].transform.FindChild("Ornamento").GetComponent<SpriteRenderer>();
            }
            OrnamentoLocal.sprite = ColecoesOrnamento[colecaoornamentoIndex].Colecoes[colecaoOrnamentoId];
            if (isShowOrnamento == "Active" && currentScene != "Loja")
            {
                ActiveOrnamento(isShowOrnamento);
            }
            // Shows the button that matches the saved state but does not hide the other one. A
            // value that is neither "Active" nor "DeActive", such as the empty string of an unset
            // key, shows neither.
            if (currentScene == "Inventario")
            {
                if (isShowOrnamento == "Active")
                {
                    lojaAcess.ButtonOrnamento[1].SetActive(true);
                }
                else if (isShowOrnamento == "DeActive")
                {
                    lojaAcess.ButtonOrnamento[0].SetActive(true);

                }
            }
        }
    }
    /// <summary>
    /// Shows or hides the kite's ornament. In Inventario it swaps which of the two shop buttons is
    /// visible. Arg is saved to PlayerPrefs even when it matches neither branch.
    /// </summary>
    public void ActiveOrnamento(string Arg)
    {
        if (Arg == "Active")
        {
            OrnamentoLocal.gameObject.SetActive(true);
            if (currentScene == "Inventario")
            {
                lojaAcess.ButtonOrnamento[1].SetActive(true);
                lojaAcess.ButtonOrnamento[0].SetActive(false);
            }
        }
        else if (Arg == "DeActive")
        {
            OrnamentoLocal.gameObject.SetActive(false);
            if (currentScene == "Inventario")
            {
                lojaAcess.ButtonOrnamento[0].SetActive(true);
                lojaAcess.ButtonOrnamento[1].SetActive(false);
            }
        }
        PlayerPrefs.SetString("isShowOrnamento", Arg);
    }

    /// <summary>
    /// Colors only renderers named "Sprite 1" and "Sprite 2". The first takes firstColor and the
    /// second takes secondColor, with 0 giving white. When IsChangeColor is 1 both turn white
    /// whatever colors are passed.
    /// </summary>
    void RabiolaColor(float firstColor, float secondColor)
    {
        if (IsChangeColor == 0)
        {
            foreach (SpriteRenderer go in RabiolaLocal)
            {
                if (go.name == "Sprite 1")
                {
                    if (firstColor != 0)
                    {
                        go.color = Arco_Iris.Evaluate(firstColor);

                    }
                    else
                    {
                        go.color = Color.white;
                    }
                }
                if (go.name == "Sprite 2")
                {
                    if (secondColor != 0)
                    {
                        go.color = Arco_Iris.Evaluate(secondColor);

                    }
                    else
                    {
                        go.color = Color.white;
                    }
                }
            }
        }
        else if (IsChangeColor == 1)
        {
            foreach (SpriteRenderer go in RabiolaLocal)
            {
                if (go.name == "Sprite 1")
                {
                    go.color = Color.white;

                }
                if (go.name == "Sprite 2")
                {
                    go.color = Color.white;

                }
            }
        }
    }

    /// <summary>
    /// The line update is skipped in the Festival scene even when the mode is Null.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            dinheiro_DINHEIRO += 50000;
            PlayerPrefs.SetInt("dinheiro_DINHEIRO", dinheiro_DINHEIRO);
        }
        if (currentScene == "Inventario" || currentScene == "Null")
        {
            if (Application.loadedLevelName != "Festival")
            {
                UpdateLineRenderer();
            }
        }
        // While editing, RabiolaLocal is rebuilt every frame from all objects tagged
        // "RabiolaDecal", in the order Unity returns them, so edits to the tail are picked up by
        // later MakeKite calls.
        if (isEditMode)
        {
            RabiolaTry = GameObject.FindGameObjectsWithTag("RabiolaDecal");
            RabiolaLocal = new SpriteRenderer[RabiolaTry.Length];
            for (int z = 0; z < RabiolaTry.Length; z++)
            {
                RabiolaLocal[z] = RabiolaTry[z].GetComponent<SpriteRenderer>();
            }
        }
    }

    /// <summary>
    /// With IsChangeColor 0 it shows the ColorIsNotOk object; with 1 it turns on every button in
    /// activeButtons. Nothing is hidden in either case.
    /// </summary>
    public void canChangeColor()
    {
        if (IsChangeColor == 0)
        {
            ColorIsNotOk.SetActive(true);
        }
        else if (IsChangeColor == 1)
        {
            for (int a = 0; a < activeButtons.Length; a++)
            {
                activeButtons[a].SetActive(true);
            }
        }

    }

    /// <summary>
    /// "Get" loads every saved selection and color; missing keys read as 0 or the empty string.
    /// "Set" writes the integer selections and both currencies, but not the float colors, line
    /// width or ornament visibility. It writes nothing when currentScene is "Loja".
    /// </summary>
    public void isPlayerPrefs(string GetOrSet)
    {
        if (GetOrSet == "Get")
        {
            isShowOrnamento = PlayerPrefs.GetString("isShowOrnamento");
            colecaoPipaId = PlayerPrefs.GetInt("colecaoPipaId");
            colecaoPipaIndex = PlayerPrefs.GetInt("colecaoPipaIndex");

            colecaoIndex = PlayerPrefs.GetInt("colecaoIndex");
            colecaoId = PlayerPrefs.GetInt("colecaoId");

            colecaoRabiolaId = PlayerPrefs.GetInt("colecaoRabiolaId");
            colecaoRabiolaIndex = PlayerPrefs.GetInt("colecaoRabiolaIndex");
            IsChangeColor = PlayerPrefs.GetInt("IsChangeColor");
            removeRabiola = PlayerPrefs.GetInt("removeRabiola");
            colecaoLinhaId = PlayerPrefs.GetInt("colecaoLinhaId");
            currentColor1 = PlayerPrefs.GetFloat("currentColor1");
            currentColor2 = PlayerPrefs.GetFloat("currentColor2");
            lineColor = PlayerPrefs.GetFloat("lineColor");
            lineWidth = PlayerPrefs.GetFloat("lineWidth");
            carretelColor1 = PlayerPrefs.GetFloat("carretelColor1");
            carretelColor2 = PlayerPrefs.GetFloat("carretelColor2");
            carretelColor3 = PlayerPrefs.GetFloat("carretelColor3");
            colecaoCarretilhaId = PlayerPrefs.GetInt("colecaoCarretilhaId");
            colecaoCarretilhaIndex = PlayerPrefs.GetInt("colecaoCarretilhaIndex");
            isFirstTime = PlayerPrefs.GetInt("isFirstTime");

            colecaoornamentoIndex = PlayerPrefs.GetInt("colecaoornamentoIndex");
            colecaoOrnamentoId = PlayerPrefs.GetInt("colecaoOrnamentoId");

            // First-run defaults apply only when dinheiro_DINHEIRO equals -593 at this point and
            // isFirstTime was never saved. lineWidth and IsChangeColor are written directly
            // because the Set branch does not cover lineWidth. The nested Set call also writes
            // nothing in Loja mode.
            if (dinheiro_DINHEIRO == -593 && isFirstTime == 0)
            {
                print("aqui");
                dinheiro_DINHEIRO = 3000;
                PlayerPrefs.SetInt("dinheiro_DINHEIRO", dinheiro_DINHEIRO);
                lineWidth = 0.3f;
                PlayerPrefs.SetFloat("lineWidth", 0.3f);
                PlayerPrefs.SetInt("isFirstTime", 1);
                PlayerPrefs.SetString("isShowOrnamento", "DeActive");
                colecaoRabiolaId = 4;
                colecaoRabiolaIndex = 0;
                IsChangeColor = 1;
                PlayerPrefs.SetInt("IsChangeColor", IsChangeColor);
                colecaoIndex = 4;
                colecaoId = 4;
                isPlayerPrefs("Set");
                RabiolaColor(0, 0);
                PlayerPrefs.SetInt("value1", 1);
                PlayerPrefs.SetInt("value2", 1);
                PlayerPrefs.SetInt("value3", 1);
                PlayerPrefs.SetInt("value4", 1);
                PlayerPrefs.SetInt("value5", 1);
                PlayerPrefs.SetInt("value6", 1);
            }

            // Read after the first-run block so the 3000 written there is the value loaded; this
            // also overwrites whatever dinheiro_DINHEIRO held before.
            dinheiro_DINHEIRO = PlayerPrefs.GetInt("dinheiro_DINHEIRO");
            dinheiro_OURO = PlayerPrefs.GetInt("dinheiro_OURO");
        }
        else if (GetOrSet == "Set" && currentScene != "Loja")
        {
            PlayerPrefs.SetInt("IsChangeColor", IsChangeColor);
            PlayerPrefs.SetInt("colecaoPipaId", colecaoPipaId);
            PlayerPrefs.SetInt("colecaoPipaIndex", colecaoPipaIndex);
            PlayerPrefs.SetInt("removeRabiola", removeRabiola);
            PlayerPrefs.SetInt("colecaoIndex", colecaoIndex);
            PlayerPrefs.SetInt("colecaoId", colecaoId);
            PlayerPrefs.SetInt("colecaoRabiolaId", colecaoRabiolaId);
            PlayerPrefs.SetInt("colecaoRabiolaIndex", colecaoRabiolaIndex);
            PlayerPrefs.SetInt("dinheiro_DINHEIRO", dinheiro_DINHEIRO);
            PlayerPrefs.SetInt("dinheiro_OURO", dinheiro_OURO);
            PlayerPrefs.SetInt("colecaoLinhaId", colecaoLinhaId);
            PlayerPrefs.SetInt("colecaoCarretilhaId", colecaoCarretilhaId);
            PlayerPrefs.SetInt("colecaoCarretilhaIndex", colecaoCarretilhaIndex);

            PlayerPrefs.SetInt("colecaoOrnamentoId", colecaoOrnamentoId);
            PlayerPrefs.SetInt("colecaoornamentoIndex", colecaoornamentoIndex);
        }
    }

    /// <summary>
    /// Always loads the Loja level; the scene name passed in is only stored as the mode that the
    /// next Awake reads.
    /// </summary>
    public void LoadScene(string SceneName)
    {
        currentScene = SceneName;
        Application.LoadLevel("Loja");
    }
}
