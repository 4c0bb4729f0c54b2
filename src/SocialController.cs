/*
 * Keeps one Social sign-in alive across scenes and sends the best scores and unlocked achievements
 * to the platform. PostScore and UnlockAchievement only record values and raise pending flags;
 * Update flushes those flags on each frame while the local user is authenticated, and each report
 * callback raises its flag again on failure so it is retried. Start signs in unless the user
 * signed out earlier, and Update saves a later sign-out in SecurePrefs so the next launch skips
 * the automatic sign-in. Score, achievement and event calls do nothing while
 * MultiplayerSocial.instance.isView() is true.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class SocialController : MonoBehaviour
{

    public static SocialController instance = null;
    public List<IAchievement> loadedAchievements;
    private bool started = false;
    private bool loading = false;
    private bool authenticated = false;
    /// <summary>
    /// One flag per score slot and per achievement; true means a report waits for the next Update.
    /// Awake sizes them to match scores and achievements.
    /// </summary>
    private bool[] needReportScore;
    private bool[] needReportAchievement;

    // IDs from SocialPlatforms
    private string[] leaderboardIdAndroid = { "LEADERBOARD_ID_RICHEST_PLAYERS", "LEADERBOARD_ID_FISHES_CAUGHT" };
    private string[] leaderboardIdiOS = { "richest_players", "fishes_caught" };
    private string[] leaderboardIdSteam = { "richest_players", "fishes_caught" };

    /// <summary>
    /// The three tables share one index per achievement: reporting and getAchievement use the
    /// Google names, and UnlockAchievement logs the iOS name to Analytics.
    /// </summary>
    private string[] achievementsGoogle = { "ACHIEVEMENT_ID_MILLIONAIRE", "ACHIEVEMENT_ID_EXPLORER", "ACHIEVEMENT_ID_PROFESSIONAL_FISHERMAN", "ACHIEVEMENT_ID_YACHT_MANIAC", "ACHIEVEMENT_ID_TROPHY_COLLECTOR" };
    private string[] achievementsiOS = { "millionaire", "explorer", "professional_fisherman", "yacht_maniac", "trophy_collector" };
    private string[] achievementsSteam = { "millionaire", "explorer", "fisherman", "yacht_maniac", "trophy_collector" };

    /// <summary>
    /// Best score posted per leaderboard, indexed like leaderboardIdAndroid; because it starts at
    /// 0, only positive scores are ever reported.
    /// </summary>
    private int[] scores = new int[2] { 0, 0 };
    private bool[] achievements = { false, false, false, false, false };
    // Use this for initialization
    void Awake()
    {
        // The first instance wins and survives scene loads; any later copy destroys its own object
        // and returns before the flag arrays are created.
        if (!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        needReportScore = new bool[scores.Length];
        needReportAchievement = new bool[achievements.Length];

        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        // Signs in unless the user signed out before, except that a set LicenseCheckFailed flag
        // forces a sign-in attempt anyway.
        if (SecurePrefs.instance.getInt("SocialLogout", false, false) != 1 || 
            SecurePrefs.instance.getInt("LicenseCheckFailed", false, false) == 1)
        {
            LoadSocial();
        }
        else
        {
            Debug.Log("Social user Logout before");
        }
        started = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (MultiplayerSocial.instance.isView())
        {
            return;
        }
        // A user who was signed in and no longer is counts as a sign-out; the saved SocialLogout
        // flag stops Start from signing in automatically next time.
        if (authenticated && !Social.localUser.authenticated)
        {
            Debug.Log("Social user Logout");
            SecurePrefs.instance.set("SocialLogout", 1, false, false);
            authenticated = false;
        }
        // Runs on every signed-in frame, but only raised flags lead to requests, so frames with
        // nothing pending send nothing.
        if (Social.localUser.authenticated)
        {
            reportScores();
            reportAchievements();
        }
    }

    public void LoadSocial()
    {
        // The loading flag keeps a second Authenticate call from starting while one is in flight;
        // the callback clears it whatever the result.
        if (Social.localUser.authenticated || loading)
        {
            return;
        }
        loading = true;
        Debug.Log("Starting Social");

        // Google Play Games is made the active Social platform before Authenticate, so the Social
        // calls that follow go through it.
        StartGooglePlayGames();

        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Social Authenticated!");
                Social.LoadAchievements(ProcessLoadedAchievements);
                // A successful sign-in clears both flags that Start checks, so later launches sign
                // in automatically.
                SecurePrefs.instance.set("SocialLogout", 0, false, false);
                SecurePrefs.instance.set("LicenseCheckFailed", 0, false, false);
                authenticated = true;
            }
            else
            {
                Debug.Log("Failed to Authenticate Social!");
            }
            loading = false;
        });
    }

    void Ok()
    {
        Application.Quit();
    }

    void ProcessLoadedAchievements(IAchievement[] achievements)
    {
        // Replaces any earlier list; getAchievement reads it and treats null as not loaded yet.
        loadedAchievements = new List<IAchievement>(achievements);

        if (achievements.Length == 0)
            Debug.Log("Error: no achievements found");
        else
            Debug.Log("Got " + achievements.Length + " achievements");
    }

    void StartGooglePlayGames()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    void reportScores()
    {
        for (int i = 0; i < scores.Length; i++)
        {
            // The flag is cleared before sending so later frames do not send again while the
            // request is pending; the callback in ReportScore raises it again on failure.
            if (needReportScore[i])
            {
                needReportScore[i] = false;
                ReportScore(i);
            }
        }
    }

    void ReportScore(int id)
    {
        // The leaderboard name always comes from leaderboardIdAndroid, whatever the platform.
        string leaderboardId = leaderboardIdAndroid[id];
        Social.ReportScore(scores[id], leaderboardId, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Score reported successfully.");
            }
            else
            {
                Debug.Log("Failed to report Score!");
            }
            // A failed report leaves the score pending, so Update retries on the next signed-in
            // frame.
            needReportScore[id] = !success;
        });
    }

    public void PostScore(int id, int score)
    {
        if (MultiplayerSocial.instance.isView())
        {
            return;
        }
        // Only a new best is kept: with scores[0] at 500, posting 400 does nothing, while posting
        // 600 stores it and marks it pending. The id must be 0 or 1.
        if (score > scores[id])
        {
            scores[id] = score;
            needReportScore[id] = true;
        }
    }

    void reportAchievements()
    {
        for (int i = 0; i < achievements.Length; i++)
        {
            if (needReportAchievement[i])
            {
                needReportAchievement[i] = false;
                reportAchievement(i);
            }
        }
    }

    void reportAchievement(int id)
    {
        string achievementId = achievementsGoogle[id];
        // Progress 100.0 reports the achievement as fully completed.
        Social.ReportProgress(achievementId, 100.0, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Achievment reported successfully.");
            }
            else
            {
                Debug.Log("Failed to report Achievment!");
            }
            // As with scores, a failure leaves the achievement pending for another try on a later
            // frame.
            needReportAchievement[id] = !success;
        });

    }

    public void UnlockAchievement(int id)
    {
        if (MultiplayerSocial.instance.isView())
        {
            return;
        }
        // Each achievement is marked and logged once per run; later unlocks of the same id are
        // ignored, even if its report has not succeeded yet.
        if (!achievements[id])
        {
            achievements[id] = true;
            needReportAchievement[id] = true;
            Analytics.LogAchievement(achievementsiOS[id]);
        }
    }

    public bool ShowLeaderboard()
    {
        // When not signed in, this starts sign-in and returns false without opening the UI, so the
        // caller has to try again after authentication.
        if (!Social.localUser.authenticated)
        {
            LoadSocial();
            return false;
        }
        Debug.Log("SHOW LEADERBOARD : " + Social.localUser.authenticated);
        Social.ShowLeaderboardUI();
        return true;
    }

    public bool ShowAchievements()
    {
        if (!Social.localUser.authenticated)
        {
            LoadSocial();
            return false;
        }
        Debug.Log("SHOW Achievements : " + Social.localUser.authenticated);
        Social.ShowAchievementsUI();
        return true;
    }

    public bool getAchievement(int i)
    {
        // Reads the platform's loaded achievement states, not the local achievements array, so it
        // returns false until ProcessLoadedAchievements has run or when the Google name is not in
        // the list.
        if (instance.loadedAchievements == null)
        {
            return false;
        }
        foreach (var achievement in instance.loadedAchievements)
        {
            if (achievement.id.Equals(achievementsGoogle[i]))
            {
                return achievement.completed;
            }
        }
        return false;
    }

    public void sendEvent(string name, uint n)
    {
        // Events are dropped, not queued: nothing is sent after a failed license check, in the
        // view state, or while Play Games is not authenticated.
        if (SecurePrefs.instance.getInt("LicenseCheckFailed", false, false) == 1 ||
            MultiplayerSocial.instance.isView())
        {
            return;
        }
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.Events.IncrementEvent(name, n);
        }
    }

    /// <summary>
    /// Calls ShowLeaderboard and discards its result; ShowAchievements2 does the same for
    /// ShowAchievements.
    /// </summary>
    public void ShowLeaderboard2()
    {
        ShowLeaderboard();
    }

    public void ShowAchievements2()
    {
        ShowAchievements();
    }
}
