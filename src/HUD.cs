/*
 * Drives the in-game display from Runner and Fire state. Each OnGUI pass rewrites the distance,
 * speed and highscore labels and shows the game-over elements once the fire stops. It also tints a
 * warning texture as the fire nears and handles restart and back input. Start finds labels and
 * textures by exact object name, and Single throws if any name is missing or duplicated.
 */
using UnityEngine;
using System.Linq;

public class HUD : MonoBehaviour {

	private Runner player;
	private Fire fire;

	// Labels
	private GUIText distanceText;
	private GUIText speedText;
	private GUIText distanceFireText;

	// Highscore
	private GUIText highscoreText;

	// Game Over Texture
	private GUITexture gameOverTexture;

	// Warning Texture
	private GUITexture warningTexture;

	// Maximum distance to show warning
	public float MaxWarningDistance = 200;

	private Color warningStartColor;

	// Use this for initialization
	void Start () 
	{
		Screen.showCursor = false;
		player = FindObjectOfType<Runner>();
		fire = FindObjectOfType<Fire>();

		// Setup GUIText elements
		var guiTexts = FindObjectsOfType<GUIText>();

		distanceText = 		guiTexts.Where(o => o.name == "Distance").Single();
		distanceFireText = 	guiTexts.Where(o => o.name == "DistanceFire").Single();
		speedText =	 		guiTexts.Where(o => o.name == "Speed").Single();
		highscoreText = 	guiTexts.Where(o => o.name == "Highscore").Single();

		// Setup GUITexture elements
		var guiTextures = FindObjectsOfType<GUITexture>();

		gameOverTexture = 	guiTextures.Where(o => o.name == "GameOver").Single();
		warningTexture = 	guiTextures.Where(o => o.name == "Warning").Single();

		warningStartColor = warningTexture.color;

	}
	
	void OnGUI () 
	{
		// Update distance
		distanceText.text = 	string.Format("{0:0}m >", player.DistanceRunned);
		// Once the player is dead this shows 0 instead of the fire's remaining gap.
		distanceFireText.text = string.Format("< {0:0}m", player.IsDead ? 0 : fire.DistanceToPlayer);

		// Update speed
		speedText.text = 		string.Format("{0:0}m/s", player.Speed);
		
		// Update highscore
		highscoreText.text = string.Format("Highscore: {0}m", PlayerPrefs.GetInt("highscore", 0));

		// Game over, show text
		highscoreText.enabled = !fire.Running;
		gameOverTexture.enabled = !fire.Running;

		// Update warning GUI color
		var t = 1f - fire.DistanceToPlayer / MaxWarningDistance;
		t = t < 0 ? 0 : t;

		t = player.IsDead ? 0 : t;


		warningTexture.color = warningStartColor * t;
	
		// Restart after game over
		if (!fire.Running && Runner.GetJumpButton())
		{
			Application.LoadLevel("NormalMode");
		}

		if (Runner.GetBackButton())
		{
			Application.LoadLevel("Title");
		}
	}
}
