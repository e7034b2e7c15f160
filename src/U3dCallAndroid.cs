using UnityEngine;

/// <summary> Calls to the Android side: rating, downloads, exit dialog, sharing, Google Play screens </summary>
public static class U3dCallAndroid
{
    private static readonly AndroidJavaClass android = new AndroidJavaClass("com.sdkUnityAccident.UnityApiNovAccident");

    public static void rateGame() { android.CallStatic("rateGame"); }

    /// <summary> Opens the store page of the game with this package name. </summary>
    public static void OpenDownload(string package) { android.CallStatic("OpenDownload", package); }

    public static void OpenExitDialog() { android.CallStatic("OpenExitDialog"); }

    public static void ShareOther() { android.CallStatic("ShareOther"); }

    public static void ShowMoreGames() { android.CallStatic("ShowMoreGames"); }

    public static void showQuests(string kills) { android.CallStatic("showQuests", kills); }

    public static void ShowAchievementsRequested(int level) { android.CallStatic("ShowAchievementsRequested", level); }

    /// <summary> Submits score to leaderboard number board and shows it. </summary>
    public static void ShowLeaderboardsRequested(int score, int board) { android.CallStatic("ShowLeaderboardsRequested", score, board); }
}
