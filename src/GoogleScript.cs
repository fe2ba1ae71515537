using UnityEngine;

/// <summary>
/// Achievements reported through Social once the player has signed in.
/// </summary>
public static class GoogleScript
{
	public static string achievement_1 = "ACHIEVEMENT_1_ID_PLACEHOLDER";

	/// <summary>
	/// Reports the achievement as done (100%).
	/// </summary>
	public static void UnlockAchievement(string id)
	{
		Social.ReportProgress(id, 100.0f, (bool success) => {
			if (!success)
			{
				Debug.Log("Achievement not reported: " + id);
			}
		});
	}
}
