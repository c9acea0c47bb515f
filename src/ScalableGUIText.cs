using UnityEngine;

/// <summary>
/// Scales the GUIText based on the screen template and actual screen resolution (proportional).
/// </summary>
[ExecuteInEditMode]
public class ScalableGUIText : MonoBehaviour {

	private GUIText text;

	public Vector2 ScreenTemplate = new Vector2(800, 600);
	public int FontSize = 0;
	public float TabSize = 4;

	public Vector2 PixelOffset = Vector2.zero;

	void Start () 
	{
		text = GetComponent<GUIText>();
	}

	void Update () 
	{
		var screenHeight = Screen.height;

		// Only height decides the scale. With a 600 template on a 1200 high screen the factor is
		// 2, so font size 20 becomes 40.
		var factor = screenHeight / ScreenTemplate.y;
		text.fontSize = (int) (FontSize * factor);
		text.pixelOffset = PixelOffset * factor;
		text.tabSize = TabSize * factor;
	}
}
