using GooglePlayGames.BasicApi.Multiplayer;

/// <summary>
/// Keeps the last invitation that Play Games handed in, until the menu acts on it.
/// </summary>
public class InvitationManager
{
	static InvitationManager sInstance = new InvitationManager();

	public static InvitationManager Instance
	{
		get { return sInstance; }
	}

	Invitation mInvitation = null;
	bool mShouldAutoAccept = false;

	public Invitation Invitation
	{
		get { return mInvitation; }
	}

	public bool ShouldAutoAccept
	{
		get { return mShouldAutoAccept; }
	}

	/// <summary>
	/// Registered with Play Games by MultiJogador.Initialize.
	/// </summary>
	public void OnInvitationReceived(Invitation invitation, bool shouldAutoAccept)
	{
		mInvitation = invitation;
		mShouldAutoAccept = shouldAutoAccept;
	}

	public void Clear()
	{
		mInvitation = null;
		mShouldAutoAccept = false;
	}
}
