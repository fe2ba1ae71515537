using UnityEngine;

/// <summary>
/// Free rotation of the shop's preview, turned on by Loja: dragging with the mouse button held
/// turns it about the vertical axis by the horizontal movement.
/// </summary>
public class Rotation : MonoBehaviour
{
	public float velocidade = 10;

	void Update()
	{
		if (Input.GetMouseButton(0))
		{
			transform.Rotate(new Vector3(0, -Input.GetAxis("Mouse X") * velocidade, 0), Space.World);
		}
	}
}
