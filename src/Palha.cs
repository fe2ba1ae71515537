/*
 * Grants a prize once, when the static Premio flag is set and this trigger overlaps a 2D collider.
 * The collider object's name picks a gold or money reward, which is added to Inventario and saved
 * in PlayerPrefs. The first child's sprite is then shown and Ganhou is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Palha : MonoBehaviour {
	public static bool Premio;
	public Inventario inventoryAcess;
	public Image PremioSprite;
	public GameObject Ganhou;
	void Start(){
       
    }

	void Update(){
		if (Premio) {

		}

	}


	void OnTriggerStay2D(Collider2D hit) {

		if(Premio){
			
			if(hit.transform.name == "Amarelo"){
				inventoryAcess.dinheiro_OURO +=2;
				PlayerPrefs.SetInt("dinheiro_OURO", inventoryAcess.dinheiro_OURO);
			}
			else if(hit.transform.name == "Verde"){
				inventoryAcess.dinheiro_DINHEIRO +=60;
				PlayerPrefs.SetInt("dinheiro_DINHEIRO", inventoryAcess.dinheiro_DINHEIRO);
			}
			
			else if(hit.transform.name == "Laranja"){
				inventoryAcess.dinheiro_OURO +=1;
				PlayerPrefs.SetInt("dinheiro_OURO", inventoryAcess.dinheiro_OURO);
			}
			else if(hit.transform.name == "Vermelho"){
				inventoryAcess.dinheiro_DINHEIRO +=60;
				PlayerPrefs.SetInt("dinheiro_DINHEIRO", inventoryAcess.dinheiro_DINHEIRO);
			}
			else if(hit.transform.name == "Rosa"){
				inventoryAcess.dinheiro_OURO +=1;
				PlayerPrefs.SetInt("dinheiro_OURO", inventoryAcess.dinheiro_OURO);
			}
			else if(hit.transform.name == "Azul"){
				inventoryAcess.dinheiro_OURO +=2;
				PlayerPrefs.SetInt("dinheiro_OURO", inventoryAcess.dinheiro_OURO);
			}
			 

			PremioSprite.sprite = hit.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
			Ganhou.SetActive(true);
			print("Premio");
			// Clearing the flag stops later stay callbacks from paying again. A name not in the
			// list still shows the sprite and clears the flag.
			Premio = false;

		}
	
	}

}
