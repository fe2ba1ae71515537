/*
 * Drives a prize wheel that a 2D rigidbody spins. ShowWheel(false) shows the wheel, gives it an
 * impulse torque and hides the listed scene objects. When the mouse is held on the 3D collider
 * named Parar and a connection exists, an ad is requested, and after a random 0–2 s delay the
 * angular drag rises. Update then waits until angular velocity is no longer negative and sets
 * Palha.Premio once.
 */
using UnityEngine;
using System.Collections;

public class Roda : MonoBehaviour
{
	#region Inspector 
	public Transform Parar;
	public float _speed;
	public Rigidbody2D _rb;
	[Header ("Itens que somem")]
	public GameObject[] Hide;
	public GameObject[] Show;
	public GameObject Wheel;
	public Camera _camera;
	#endregion

	#region Utilidades
	private bool VerificaPremio;
#pragma warning disable 0618
	/// <summary>
	/// A mask containing only layer 13, applied to the camera when the wheel is hidden.
	/// </summary>
	LayerMask someStuffCullingMask = 1 << 13;
#pragma warning restore 0618
	public Loja LojaAcess;
	#endregion 

	public GameObject SemConexao;

	public AdvertisementManager adsAcess;

	void Start () 
	{
	 
	}

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.U))
		{
			_rb.AddTorque (-_speed, ForceMode2D.Impulse);
		}
										
		if (Input.GetMouseButton (0)) 
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
				if (hit.transform.name == "Parar") {

					if(Loja.HasConnection())
					{
						adsAcess.ReturnADS(1);

						// Renaming stops this branch from firing again on every frame the button
						// stays down. ShowWheel restores the name.
						hit.transform.name = "Waiting";
						StartCoroutine ("stopWheelIe");
					}

					else
					{
						SemConexao.SetActive(true);
					}
				}

			}
		}

		if (VerificaPremio == true) 
		{
			// The torque is negative, so a velocity at zero or above means the wheel has stopped
			// or reversed. Clearing the flag sets the prize only once per stop.
			if (_rb.angularVelocity >= 0) 
			{
				Palha.Premio = true;
				VerificaPremio = false;
			}
		}
	}

	IEnumerator stopWheelIe()
	{
		yield return new WaitForSeconds(Random.Range(0, 2f));
		StopWheel ();
	}

	public void StopWheel()
	{
		_rb.angularDrag = 1;
		VerificaPremio = true;
	}

	public void ShowWheel(bool isShow)
	{
		Wheel.SetActive (!isShow);
		Parar.name = "Parar";
		if (isShow == false) {
			print ("Aqui");
			_rb.AddTorque (-_speed, ForceMode2D.Impulse);
			// A culling mask of 0 makes this camera render nothing while the wheel is shown.
			_camera.cullingMask = 0;
		} 
		else 
		{
			_rb.angularDrag = 0;
			_camera.cullingMask = someStuffCullingMask;
		}
		for (int i = 0; i < Hide.Length; i++) {
			Hide [i].SetActive (isShow);
		}
		for (int i = 0; i < Show.Length; i++) {
			Show [i].SetActive (!isShow);
		}
	}

}
