/*
 * Moves an animated object among waypoint transforms while it keeps facing origem. While slot 0 of
 * Alvo is null, Update fills six slots from named scene objects chosen by meuID and starts a
 * coroutine that sets velocity to 10 after eight seconds. The object walks toward
 * Alvo[CurrentIndex]. Within one unit it idles, and ReturnAction then waits 1.5 to 3 seconds,
 * picks a new random index and resumes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class New3DAI : MonoBehaviour {



	public Transform origem;

	public Animator _animator;
	public float MeuAlvo;
	public List<Transform> Alvo = new List<Transform>();
	public float velocity = 40;
	public int [] Teste;
	public int CurrentIndex;
	public bool canCheckPosition;
	public bool iIdle;
	public  int RightOrLeft;
	public int meuID;
	void Start()
	{

		// A waypoint already set in the inspector starts the object at speed 10 instead of the
		// field's default of 40.
		if (Alvo[0] != null) {
			velocity = 10;
		}
		_animator.SetBool("IdleEnemy", true);
		CheckPositions ();



	}

	void CheckPositions()
	{
		// Random.Range with int arguments excludes its upper bound, so the index runs from 0 to
		// Alvo.Count - 1, and the same index can come up twice in a row.
		CurrentIndex = UnityEngine.Random.Range (0, Alvo.Count);
	}
	IEnumerator ReturnAction()
	{
		yield return new WaitForSeconds( UnityEngine.Random.Range(1.5f,3f));
		CheckPositions();
		iIdle = false;

	}


	IEnumerator VelocidadeNormal()
	{
		yield return new WaitForSeconds(8);
		velocity = 10;
	}
	void Update () {




		// These assignments need the list to already hold at least six entries and each named
		// object to exist in the scene.
		if(Alvo[0] == null){
			StartCoroutine("VelocidadeNormal");
			if (meuID == 0) {
				Alvo [2] = GameObject.Find ("Local 1").transform;
				Alvo [1] = GameObject.Find ("Local 2").transform;
				Alvo [0] = GameObject.Find ("Local 4").transform;

				Alvo [3] = GameObject.Find ("Local 1A").transform;
				Alvo [4] = GameObject.Find ("Local 2A").transform;
				Alvo [5] = GameObject.Find ("Local 4A").transform;
				
			} else if (meuID == 1) {
				Alvo [2] = GameObject.Find ("Local 1").transform;
				Alvo [1] = GameObject.Find ("Local 2").transform;
				Alvo [0] = GameObject.Find ("Local 3").transform;

				Alvo [3] = GameObject.Find ("Local 1A").transform;
				Alvo [4] = GameObject.Find ("Local 2A").transform;
				Alvo [5] = GameObject.Find ("Local 3A").transform;




			} else if (meuID == 2) {
				Alvo [2] = GameObject.Find ("Local 3").transform;
				Alvo [1] = GameObject.Find ("Local 2").transform;
				Alvo [0] = GameObject.Find ("Local 5").transform;

				Alvo [3] = GameObject.Find ("Local 2A").transform;
				Alvo [4] = GameObject.Find ("Local 5A").transform;
				Alvo [5] = GameObject.Find ("Local 3A").transform;



			} else if (meuID == 3) {
				Alvo [2] = GameObject.Find ("Local 1").transform;
				Alvo [1] = GameObject.Find ("Local 6").transform;
				Alvo [0] = GameObject.Find ("Local 4").transform;

				Alvo [3] = GameObject.Find ("Local 1A").transform;
				Alvo [4] = GameObject.Find ("Local 6A").transform;
				Alvo [5] = GameObject.Find ("Local 4A").transform;


			} else if (meuID == 4) {
				Alvo [2] = GameObject.Find ("Local 3").transform;
				Alvo [1] = GameObject.Find ("Local 5").transform;
				Alvo [0] = GameObject.Find ("Local 6").transform;

				Alvo [3] = GameObject.Find ("Local 3A").transform;
				Alvo [4] = GameObject.Find ("Local 5A").transform;
				Alvo [5] = GameObject.Find ("Local 6A").transform;
				

			} else if (meuID == 5) {
				Alvo [2] = GameObject.Find ("Local 5").transform;
				Alvo [1] = GameObject.Find ("Local 6").transform;
				Alvo [0] = GameObject.Find ("Local 4").transform;

				Alvo [3] = GameObject.Find ("Local 5A").transform;
				Alvo [4] = GameObject.Find ("Local 6A").transform;
				Alvo [5] = GameObject.Find ("Local 4A").transform;


			} 


		}

		transform.LookAt (origem.position);
		if (!iIdle && Alvo[0] != null) {
			// MoveTowards never overshoots, so the object stops exactly on the waypoint once the
			// waypoint is nearer than one step. At velocity 10 and 60 fps, each step is about 0.17
			// units.
			transform.position = Vector3.MoveTowards (transform.position, Alvo [CurrentIndex].position, velocity * Time.deltaTime);
			canCheckPosition = true;
		}
		if (canCheckPosition ) {
			
			float DistanceAB = ( transform.position - Alvo[CurrentIndex].transform.position ).magnitude;
			
			// Setting iIdle halts movement, and clearing canCheckPosition keeps ReturnAction from
			// being started again on each frame of the wait.
			if ( DistanceAB <= 1 )
			{
				iIdle = true;
				StartCoroutine("ReturnAction");
				canCheckPosition = false;
			}
		}
	}

	void Fly(){
		transform.Translate(new Vector3(0,1,0) * Time.deltaTime * 10);
	}



}
