// Stand-in for the Google Play Games sign-in service that the leaderboards and achievements report to.
// There is no Play Games here: the player is never signed in, and a sign-in asked for says it is not available.
using System;

public static class PlayGameServices
{
	public static bool isSignedIn() { return false; }
	public static void authenticate() { Console.WriteLine("[device] Play Games sign-in: not available"); }
	public static void submitScore(string leaderboardId, long score) { Console.WriteLine("[device] score " + score + " submitted to " + leaderboardId); }
	public static void showLeaderboard(string leaderboardId) { Console.WriteLine("[device] leaderboard " + leaderboardId + " shown"); }
	public static void showAchievements() { Console.WriteLine("[device] achievements shown"); }
	public static void unlockAchievement(string achievementId) { Console.WriteLine("[device] achievement " + achievementId + " unlocked"); }
}
