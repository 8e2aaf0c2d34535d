// Stand-in for the Facebook SDK (Facebook.Unity, Facebook.MiniJSON): initialising and signing in
// succeed at once; an app invite prints its link.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public interface IResult
	{
	}

	public interface ILoginResult : IResult
	{
	}

	public class AccessToken
	{
	}

	public static class FB
	{
		public static bool IsInitialized;
		public static bool IsLoggedIn;

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			onInitComplete();
		}

		public static void ActivateApp()
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			IsLoggedIn = true;
			Console.WriteLine("facebook: signed in with " + string.Join(", ", permissions));
			callback(new LoginResult());
		}

		private class LoginResult : ILoginResult
		{
		}

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IResult> callback)
			{
				Console.WriteLine("facebook: app invite sent for " + appLinkUrl);
				// The callback gets null here; the Facebook SDK passes it a result object.
				callback?.Invoke(null);
			}
		}
	}
}

namespace Facebook.MiniJSON
{
}
