// Stands in for the Google Play games sign-in wrapper: there is no sign-in service here, so
// nobody is signed in and nothing is shown.
using UnityEngine;

public static class GooglePlayCenterWrapper
{
	public static void showAcievements() { Debug.Log("Play services stand-in: not signed in, no achievements"); }
	public static void showLeaderboard(string leaderboardId) { Debug.Log("Play services stand-in: not signed in, no leaderboard " + leaderboardId); }
}
