/*
 * Component that tags a GameObject with an integer category ID.
 */
using UnityEngine;

public class Categoria : MonoBehaviour 
{
	public int ID;
}
