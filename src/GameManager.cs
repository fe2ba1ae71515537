using UnityEngine;

/// <summary>
/// Marks the scene object named GameManager, which also carries Inventario.
/// </summary>
public class GameManager : MonoBehaviour
{
}
