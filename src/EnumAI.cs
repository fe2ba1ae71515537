using UnityEngine;

/// <summary>
/// Empty component that adds no behaviour of its own.
/// </summary>
public class EnumAI : MonoBehaviour {
}

/// <summary>
/// newPipaAI's manoeuvres. Waiting comes first, so a new kite holds upright until its first one.
/// </summary>
public enum PipaMovement {
	Waiting,
	Idle,
	JustIdle,
	Fly_Direita,
	Fly_Retao_Direita,
	Fly_Retao_Esquerda,
	Fly
}

public enum TeraTempo {
}
