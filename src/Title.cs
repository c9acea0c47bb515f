/*
 * Runs the title screen. It registers itself as listener on every ClickableGUITexture, activates
 * the Play Games platform and signs in, showing the leaderboard and achievement buttons only if
 * authentication succeeds. Jump starts normal mode and back signs out and quits. Clicks are routed
 * by the sender's object name to a platform screen or a scene load.
 */
using UnityEngine;
using System.Linq;
using GooglePlayGames;

public class Title : MonoBehaviour, ClickableGUITexture.OnClickListener {

	// Use this for initialization
	void Start () 
	{
        Screen.showCursor = true;
        
        var texts = FindObjectsOfType<ClickableGUITexture>();
        
        foreach (var text in texts)
        {
        	text.Listener = this;
        }

        PlayGamesPlatform.Activate();

       	// Inside the callback, Single throws unless exactly one clickable object carries each
       	// button name.
       	Social.localUser.Authenticate((bool success) => {
            var all = FindObjectsOfType<ClickableGUITexture>();

       		// Handle LB button
       		var lbButton = all.Single(o => o.name == "LeaderboardsButton");
       		lbButton.gameObject.SetActive(success);

       		// Handle Achievement button
       		var achievementButton = all.Single(o => o.name == "AchievementsButton");
       		achievementButton.gameObject.SetActive(success);
       	});
	}

	void Update()
	{
		if (Input.GetButtonDown("Jump"))
		{
			Application.LoadLevel("NormalMode");
		}

		if (Runner.GetBackButton())
		{
			 ((PlayGamesPlatform)Social.Active).SignOut();
            Application.Quit();
		}
	}

    public void OnClick(GameObject sender)
    {
        switch (sender.name)
        {
            case "AchievementsButton":
                Social.ShowAchievementsUI();
                break;
            case "LeaderboardsButton":
                Social.ShowLeaderboardUI();
                break;
            case "Title":
                Application.LoadLevel("NormalMode");
                break;
            case "HelpButton":
                Application.LoadLevel("Help");
                break;
            case "CreditsButton":
                Application.LoadLevel("Credits");
                break;
            default:
                // Unknown names are only logged, so a new button needs its own case here.
                Debug.LogError(string.Format("OnClick({0}) not handled", sender));
                break;
        }
    }

}
