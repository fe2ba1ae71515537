// Stand-in for the ad service (not the service): ReturnADS(n) says on the console that ad n was shown.
using UnityEngine;

public class AdvertisementManager : MonoBehaviour
{
	public void ReturnADS(int n)
	{
		Debug.Log("Ad " + n + " shown");
	}
}
