using UnityEngine;

public class EndAnim : MonoBehaviour {

	public bool EndGreen;
	public bool EndRed;
	public Animator _animator;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Each flag clears itself, so setting it resets the animator bool once.
		if(EndGreen)
		{
			GreenEnd();
		}
		if(EndRed)
		{
			RedEnd();
		}
	}

	public void RedEnd()
	{
		_animator.SetBool("Red",false);
		EndRed = false;
	}
	public void GreenEnd()
	{
		_animator.SetBool("Added",false);
		EndGreen = false;
	}
}
