/*
 * Keeps one persistent Facebook controller. In Awake it initializes the SDK, or just activates the
 * app if already initialized. Game time pauses while the SDK hides the game. InviteOnFacebook
 * sends an app invite when logged in; otherwise it requests login, and AuthCallback either retries
 * the invite or reports the failure.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;
using Facebook.MiniJSON;

public class FacebookController_Script : MonoBehaviour
{
	public static FacebookController_Script instance;

	private void Awake ()
	{
		CreateInstance();
		InitializeFacebook();
	}

	private void CreateInstance()
	{
		if(instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;

			DontDestroyOnLoad(gameObject);
		}
	}

	private void InitializeFacebook()
	{
		if(!FB.IsInitialized)
		{
			FB.Init(InitCallback,OnHideUnity);
		}
		else
		{
			FB.ActivateApp();
		}
	}

	private void InitCallback()
	{
		if(FB.IsInitialized)
		{
			FB.ActivateApp();
		}
		else
		{
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	private void OnHideUnity( bool isGameShown )
	{
		if(!isGameShown)
		{
			// A timeScale of 0 freezes time-based updates while the SDK overlay covers the game; 1
			// resumes normal speed.
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}

	public void InviteOnFacebook()
	{
		if(FB.IsLoggedIn )
		{
			FB.Mobile.AppInvite(
				new System.Uri("https://fb.me/YOUR_APP_LINK_ID"),
				new System.Uri("https://lh3.googleusercontent.com/YOUR_PREVIEW_IMAGE_ID"),
				null);
		}
		else
		{
			MainMenuController_Script.instance.ShowLoadingPanel();
			FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, AuthCallback );
		}
	}

	private void AuthCallback(ILoginResult loginResult )
	{
		MainMenuController_Script.instance.HideLoadingPanel();

		if(FB.IsLoggedIn)
		{
			// After a successful login this call takes the logged-in branch, so the invite goes
			// out without another tap.
			InviteOnFacebook();
		}
		else
		{
			FailedToLogIn();
		}
	}

	private void FailedToLogIn()
	{
		// The loaded scene's name picks which controller shows the notice. Any other scene shows
		// nothing.
		if(Application.loadedLevelName == "MainMenu_Scene")
		{
			MainMenuController_Script.instance.ShowNotification("Facebook Log In Failed.");
		}
		else if (Application.loadedLevelName == "Level_Scene")
		{
			GameController_Script.instance.ShowNotification("Facebook Log In Failed.");
		}
	}
}
