// Stand-in for the sign-in and achievements service behind Unity's Social API (not the service):
// sign-in succeeds unless the host says the device has no account (Engine.hasAccount), and
// progress is recorded for the signed-in user in Engine.achievements.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		internal class LocalUser : ILocalUser
		{
			public bool authenticated { get; internal set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = Engine.hasAccount;
				callback(authenticated);
			}
		}

		static readonly LocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }

		internal static void SignOut() { user.authenticated = false; }

		/// <summary>Answers whether the progress was recorded: only for a signed-in user.</summary>
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated)
			{
				Engine.achievements[achievementID] = progress;
				Debug.Log("Social: " + achievementID + " at " + progress + "%");
			}
			callback(user.authenticated);
		}
	}
}
