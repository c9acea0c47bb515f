/*
 * Turns a GUITexture into an invisible button. Each OnGUI pass draws a styleless button over the
 * texture's screen area. On a click it runs the virtual OnClick hook for subclasses, then notifies
 * an optional listener. Start must have cached the texture before OnGUI runs.
 */
using UnityEngine;

public class ClickableGUITexture : MonoBehaviour {

	private GUITexture texture;

	public OnClickListener Listener { get; set; }

	public interface OnClickListener
	{
		void OnClick(GameObject sender);
	}

	// Use this for initialization
	void Start () 
	{
		texture = GetComponent<GUITexture>();
	}
	
	void OnGUI()
	{
		var guiRect = texture.GetScreenRect ();

		// GetScreenRect measures y from the bottom while GUI.Button measures from the top, so y is
		// flipped: on a 600-high screen, yMin 100 and height 50 give y 450.
		var realGUIRect = new Rect (guiRect.xMin, Screen.height - guiRect.yMin - guiRect.height, guiRect.width, guiRect.height);

		if (GUI.Button(realGUIRect, GUIContent.none, GUIStyle.none))
		{
			OnClick();

			if (Listener != null)
			{
				Listener.OnClick(this.gameObject);
			}
		}
	}

	protected virtual void OnClick()
	{}
}
