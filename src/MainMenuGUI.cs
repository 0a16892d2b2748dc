/*
 * Shows a main menu: a background texture scaled to fit the screen and four buttons stacked from
 * the screen centre downward, three loading scenes by build index and one quitting. Update copies
 * the screen size into windowWidth and windowHeight, which OnGUI uses for all layout.
 */
using UnityEngine;

public class MainMenuGUI : MonoBehaviour {

	public float windowWidth,windowHeight;
	public float xOffset = 60;
	/// <summary>
	/// Vertical step between button tops; with defaults, 50 minus the 40-pixel button height leaves
	/// a 10-pixel gap.
	/// </summary>
	public float yOffset = 50f;
	public float buttonWidth = 120f;
	public float buttonHeight = 40f;
	public float backgroundOffset = -50f;
	public GUIStyle styleFont;
	public Texture2D mainMenuBackground;
	void Update () {
		windowWidth = Screen.width;
		windowHeight = Screen.height;
	}

	void OnGUI(){
		GUI.DrawTexture(new Rect(0,backgroundOffset,windowWidth,windowHeight),mainMenuBackground,ScaleMode.ScaleToFit);
		// Left edge sits buttonWidth left of centre, shifted right by xOffset; with defaults the
		// button spans centre-60 to centre+60.
		if(GUI.Button(new Rect(xOffset+(windowWidth/2)-buttonWidth,(windowHeight/2),buttonWidth,buttonHeight)," Start",styleFont)){
			Application.LoadLevel(3);
		}

		if(GUI.Button(new Rect(xOffset+(windowWidth/2)-buttonWidth,(windowHeight/2)+(yOffset*1),buttonWidth,buttonHeight)," Help",styleFont)){
			Application.LoadLevel(2);
		}
		if(GUI.Button(new Rect(xOffset+(windowWidth/2)-buttonWidth,(windowHeight/2)+(yOffset*2),buttonWidth,buttonHeight)," Credits",styleFont)){
			Application.LoadLevel(4);
		}
		if(GUI.Button(new Rect(xOffset+(windowWidth/2)-buttonWidth,(windowHeight/2)+(yOffset*3),buttonWidth,buttonHeight),"Exit",styleFont)){
			Application.Quit();
		}

	}

}
