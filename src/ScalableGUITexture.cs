using UnityEngine;

/// <summary>
/// Scales the GUITexture based on the screen template and actual screen resolution (proportional).
/// </summary>
[ExecuteInEditMode]
public class ScalableGUITexture : MonoBehaviour {

	private GUITexture texture;

	public Vector2 ScreenTemplate = new Vector2(800, 600);
	public Rect PixelInset = new Rect(0, 0, 0, 0);

	void Start () 
	{
		texture = GetComponent<GUITexture>();
	}

	void Update () 
	{
		var screenHeight = Screen.height;

		// Scaling follows screen height alone. A 600 template on a 900 high screen gives 1.5, so
		// an inset 100 wide becomes 150.
		var factor = screenHeight / ScreenTemplate.y;
		texture.pixelInset = new Rect(PixelInset.xMin * factor, PixelInset.yMin * factor, PixelInset.width * factor, PixelInset.height * factor);
	}
}
