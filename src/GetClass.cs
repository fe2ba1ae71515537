/// <summary>
/// Serializable holder for an array of integer collection values.
/// </summary>
[System.Serializable]
public class GetClass
{
	public int[] Colecoes;
}
