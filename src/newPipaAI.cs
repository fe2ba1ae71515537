/*
 * Drives an AI kite. After a 2 s wait, Start finds which quadrant around PontoMeio the kite is in,
 * and Action picks a PipaMovement from that and the vertical distance to PontoBaixo. Acoes runs
 * the chosen state: idle wobbling, steering pulses until a target heading is reached, then
 * straight flight that returns to Idle, which restarts Start. Steering comes from Disbica setting
 * eulerAngleVelocity, which FixedUpdate turns into Rigidbody rotation and ResetDisbicar clears
 * after 0.3 s.
 */
using UnityEngine;
using System.Collections;

public class newPipaAI : MonoBehaviour {
	
	
	private Vector3  eulerAngleVelocity;
	public Rigidbody rb;
	private float rotateSpeed;
	
	private PipaMovement Movement;
	
	
	public Transform PontoMeio;
	public Transform PontoBaixo;
	public Transform PontoDireito;
	
	private bool ChangeRotation, direita_Cima, direita_Baixo,esquerda_Cima,esquerda_Baixo;
	private bool ComecaDibicar;
	private bool canFly;
	
	//Timers
	private float stayTimer;
	private float _globalTimer,_globalTimer2;
	
	private string ActionString;
	
	private int maxTime;
	
	private bool backRotation;
	public float DistanceBaixo;
	/// <summary>
	/// Idle length in seconds for JustIdle; Random.Range(4,12) with int arguments gives a whole
	/// number from 4 to 11.
	/// </summary>
	float RandonMax;
	public int TempoMax;
	public float FlyTimer;

	IEnumerator Start () 
	{
		yield return new WaitForSeconds(2);
		CheckPosition ();
			StartCoroutine ("Action");
		

	}



	

	/// <summary>
	/// Only the upper-right and lower-right quadrants pick a flight; anywhere else the kite idles.
	/// </summary>
	IEnumerator	Action()
	{
	
			if(direita_Cima) {
				// At 60 or more above PontoBaixo the Fly_Retao_Direita path is always taken;
				// nearer than that, Random.Range(0,3) picks 0, 1 or 2 with equal chance.
				if(DistanceBaixo >= 60)
				{
					Movement = PipaMovement.Fly_Retao_Direita;
				}
				else if(DistanceBaixo <= 60)
				{
					int Calculo  = Random.Range(0,3);
					
					if(Calculo == 0)
					{
						Movement = PipaMovement.Fly_Direita;
					}
					else if(Calculo == 1)
					{
						Movement = PipaMovement.Fly_Retao_Direita;
					}
					else if(Calculo == 2)
					{
						RandonMax = Random.Range(4,12);
						Movement = PipaMovement.JustIdle;
					}
				}

				
			}
			
			if(direita_Baixo && DistanceBaixo >= 5)
			{
				Movement = PipaMovement.Fly_Direita;
			}
			// If no branch has moved the state off Waiting, an idle of 4 to 11 seconds is chosen
			// instead.
			if(Movement == PipaMovement.Waiting)
			{
				RandonMax = Random.Range(4,12);
				Movement = PipaMovement.JustIdle;
			}
		yield return null;
	}	

	void	Acoes()
	{
		switch(Movement)
		{
		case PipaMovement.JustIdle:

			_globalTimer+=Time.deltaTime;
			_globalTimer2+=Time.deltaTime;
			// While idling, the kite is pulsed left or right every 1.2 s. backRotation then eases
			// it back toward upright every frame until the idle ends.
			if(_globalTimer >= 1.2f)
			{
				int PositionDispara = Random.Range(0,2);
				if(PositionDispara == 0)
				{
					Disbica(ChangeRotation,true,"Esquerda");
				}
				else if(PositionDispara == 1)
				{
					Disbica(ChangeRotation,true,"Direita");
				}
				
				
				backRotation = true;
				_globalTimer = 0;
			
			}
			// Once the idle length is reached, the wobble stops and the Idle case restarts Start
			// on its next pass.
			if(_globalTimer2 >= RandonMax)
			{
				_globalTimer2 = 0;
				backRotation = false;
				Movement = PipaMovement.Idle;

			}

			
			break;

		case PipaMovement.Waiting:
			BackRotation();
			break;


		case PipaMovement.Idle:
			// Switching to Waiting at once keeps this case from starting Start again during its 2
			// s wait; meanwhile the kite keeps easing back to upright.
			StartCoroutine("Start");
			Movement = PipaMovement.Waiting;
			break;

		case PipaMovement.Fly_Direita:

			_globalTimer+=Time.deltaTime;
			if(_globalTimer >= 0.3f )
			{
				Disbica(ChangeRotation,true,"Esquerda");
				_globalTimer = 0;   
				
			}
			// Left pulses repeat every 0.3 s until the heading lands in the 270 to 280 window. The
			// window must be wide enough for stepped rotation: at -300 degrees per second and a
			// 0.02 s step, the kite turns 6 degrees per step.
			if(transform.localEulerAngles.z >= 270 )
			{
				if(transform.localEulerAngles.z <= 280)
				{
					ActionString = "Direita_Direto";
					Movement = PipaMovement.Fly;
					
					
				}
			}

			break;

		case PipaMovement.Fly_Retao_Direita:

			_globalTimer+=Time.deltaTime;
			if(_globalTimer >= 0.3f )
			{
				Disbica(ChangeRotation,true,"Esquerda");
				_globalTimer = 0;   

			}
			if(transform.localEulerAngles.z >= 220 )
			{
				if(transform.localEulerAngles.z <= 230)
				{
					// The flight's time limit of 2, 3 or 4 seconds is drawn here, and FlyTimer is
					// zeroed so the limit counts from this moment.
					TempoMax = Random.Range(2,5);
					FlyTimer = 0;
					ActionString = "Direita_Retao";
					Movement = PipaMovement.Fly;
					
					
				}
			}
			break;

		case PipaMovement.Fly_Retao_Esquerda:
			
			_globalTimer+=Time.deltaTime;
			if(_globalTimer >= 0.3f )
			{
				Disbica(ChangeRotation,true,"Direita");
				_globalTimer = 0;   
				
			}
			if(transform.localEulerAngles.z >= 90 )
			{
				if(transform.localEulerAngles.z <= 100)
				{
					TempoMax = Random.Range(2,5);
					FlyTimer = 0;
					ActionString = "Esquerda_Retao";
					Movement = PipaMovement.Fly;
					
					
				}
			}
			break;


		case PipaMovement.Fly:
			Fly(ActionString);
			break;
		}
	}

	
	// Update is called once per frame
	void Update () 
	{

		if(backRotation)
		{
			BackRotation();
		}

		KeyBoards();
		DistanceBaixo = Mathf.Abs(transform.position.y - PontoBaixo.transform.position.y);
		
		if(canFly)
		{
			Fly ("Normal");
		}
		

	}

	IEnumerator	ResetDisbicar()
	{
		yield return new WaitForSeconds(0.3f);

		// Ends the pulse started by Disbica. Because Disbica restarts this coroutine, rapid calls
		// lengthen the pulse instead of stacking resets.
		eulerAngleVelocity.z = 0;

	}
	
	void FixedUpdate()
	{	
		StartCoroutine("Acoes");

		// eulerAngleVelocity is in degrees per second, so scaling by the step gives this step's
		// turn; multiplying on the right applies it about the body's own axes.
		Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);
		rb.MoveRotation(rb.rotation *deltaRotation);
		
	}
	
	void Fly(string Direction)
	{
	FlyTimer += Time.deltaTime;
		// StopAllCoroutines below also stops the pending pulse reset, so the pulse ends here.
		eulerAngleVelocity.z = 0;
		if(ActionString == "Direita_Direto")
		{
		// This also stops any Start restart. Setting z directly on every call holds the heading
		// fixed.
		StopAllCoroutines();
		transform.eulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y, 270);

		// Translate moves along the kite's own up axis at 15 units per second, so the heading set
		// just above decides the direction.
		transform.Translate(new Vector3(0,1,0) * Time.deltaTime * 15 );
		}
		else if(ActionString == "Direita_Retao")
		{
			StopAllCoroutines();
			
			transform.eulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y, 220);
			
			transform.Translate(new Vector3(0,1,0) * Time.deltaTime * 15 );
			
			// Flight ends when the kite comes within 10 units of PontoBaixo vertically, or once
			// FlyTimer reaches TempoMax.
			if(Mathf.Abs(transform.position.y - PontoBaixo.transform.position.y) <= 10 || FlyTimer >= TempoMax)
			{
				TempoMax = 0;
				Movement = PipaMovement.Idle;
			}

		}
		else if(ActionString == "Esquerda_Retao")
		{
			StopAllCoroutines();
			
			transform.eulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y, 90);
			
			transform.Translate(new Vector3(0,1,0) * Time.deltaTime * 15 );
			
			if(Mathf.Abs(transform.position.y - PontoBaixo.transform.position.y) <= 10 || FlyTimer >= TempoMax )
			{
				TempoMax = 0;
				Movement = PipaMovement.Idle;
			}
			
		}
	
	}
	
	void Disbica(bool Lado, bool StartTime, string isContinuous)
	{
		StopCoroutine("ResetDisbicar");
		StartCoroutine("ResetDisbicar");

		float Valor1 = 0,Valor2 = 0;
		
		// Lado receives ChangeRotation's value before this flip, so callers passing ChangeRotation
		// alternate between Valor1 and Valor2. With "Esquerda" the pulses go -300, 80, -300 and so
		// on, a net turn toward negative z.
		ChangeRotation = !ChangeRotation;


		if(isContinuous == "Normal")
		{
			rotateSpeed = 8;
			Valor1 = -300;
			Valor2 = 300;

		}
		else if(isContinuous == "Direita")
		{
			rotateSpeed = 4;
			Valor1 = -80;
			Valor2 = 300;

		}
		else if(isContinuous == "Esquerda")
		{
			rotateSpeed = 4;
			Valor1 = -300;
			Valor2 = 80;
		}
		

		
		if(Lado)
		{
			eulerAngleVelocity.z = Valor1;
		}
		else if(!Lado)
		{
			eulerAngleVelocity.z = Valor2;
		}
	}

	void CheckProx()
	{
	}
	
	void CheckPosition()
	{
		
		DistanceBaixo = Mathf.Abs(transform.position.y - PontoBaixo.transform.position.y);
		// Mathf.Sign returns 1 for zero, so a kite exactly level with PontoMeio counts as right or
		// above, and one of the four branches always matches.
		float SignalX = Mathf.Sign(transform.position.x - PontoMeio.transform.position.x);
		float SignalY = Mathf.Sign(transform.position.y - PontoMeio.transform.position.y);
		print(SignalX);
		print(SignalY);
		if(SignalX > 0 && SignalY > 0)
		{
			
			direita_Cima = true;
			direita_Baixo = false;
			esquerda_Cima = false;
			esquerda_Baixo = false;
			
		}
		else if(SignalX < 0 && SignalY > 0)
		{
			esquerda_Cima = true;
			esquerda_Baixo = false;
			direita_Cima = false;
			direita_Baixo = false;
			
		}
		else if(SignalX > 0 && SignalY < 0)
		{
			
			direita_Baixo = true;
			direita_Cima = false;
			esquerda_Cima = false;
			esquerda_Baixo = false;
		}
		else if(SignalX < 0 && SignalY < 0)
		{
			
			esquerda_Baixo = true;
			esquerda_Cima = false;
			direita_Cima = false;
			direita_Baixo = false;
		}
	}
	
	
	void	KeyBoards()
	{
		if(Input.GetKeyDown(KeyCode.Space))
		{
			print(Mathf.Abs(transform.position.y - PontoBaixo.transform.position.y));
			
		}
	}


	void BackRotation()
	{
		// Eases toward 0 degrees from either side at 50 degrees per second. At 165 or more it
		// turns up through 360, and below that it turns down to 0; a heading between 164 and 165
		// is left alone.
		if(transform.eulerAngles.z >= 165)
		{
			transform.Rotate(new Vector3(0,0,1) * Time.deltaTime * 50);
		}
		else if(transform.eulerAngles.z <= 164)
		{
			if(transform.eulerAngles.z > 0)
			{
				transform.Rotate(new Vector3(0,0,-1) * Time.deltaTime * 50);
			}
		}
	
	}

	
}
/// <summary>
/// Serializable record of one stage's settings, so the fields can be edited in the Inspector
/// wherever a field of this type appears.
/// </summary>
[System.Serializable]
public class Fases
	{
		public string FaseName;
		public int FaseID;
		public int TempoMax;
		public int QuantidadeDePipas;
		public int Objetivo;
		public int Dificuldade;
		public int GameMode;
		public TeraTempo _TeraTempo;
		public string FaseLoadName;
		public int SkyID;
	
	}
