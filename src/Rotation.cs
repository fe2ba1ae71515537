using UnityEngine;

/// <summary>
/// Free rotation of the shop's preview, turned on by Loja.
/// </summary>
public class Rotation : MonoBehaviour
{
}
