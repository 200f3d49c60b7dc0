// Stand-ins for the Facebook and Flurry Android plugins: each call prints itself with its
// values. The login dialog opens a session.
using System;

public static class FacebookAndroid
{
	static bool session;

	public static void init(string appId)
	{
		Console.WriteLine("FacebookAndroid.init " + appId);
	}

	public static bool isSessionValid()
	{
		return session;
	}

	public static void showLoginDialog(string[] permissions)
	{
		Console.WriteLine("FacebookAndroid.showLoginDialog " + string.Join(",", permissions));
		// Opens the session at once, where the real dialog waits for the user to log in.
		session = true;
	}

	public static void logout()
	{
		session = false;
	}

	public static void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption)
	{
		Console.WriteLine("FacebookAndroid.showPostMessageDialogWithOptions " + link + " | " + linkName + " | " + linkToImage + " | " + caption);
	}
}

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey)
	{
		Console.WriteLine("FlurryAndroid.onStartSession " + apiKey);
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		Console.WriteLine("FlurryAndroid.logEvent " + eventName + " " + isTimed);
	}

	public static void onEndSession()
	{
		Console.WriteLine("FlurryAndroid.onEndSession");
	}
}
