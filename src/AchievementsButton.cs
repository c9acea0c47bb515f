/*
 * Clickable GUI texture whose click hook opens the platform achievements screen.
 */
using UnityEngine;

public class AchievementsButton : ClickableGUITexture {

	protected override void OnClick ()
	{
		Social.ShowAchievementsUI();
	}
}
