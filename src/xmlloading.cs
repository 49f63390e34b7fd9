/*
 * Shows a loading screen: Start stretches the wheel background over the screen, places the loading
 * text and sets a square rectangle for the spinning texture. Update advances the angle at 100
 * degrees per second regardless of frame rate. OnGUI rotates the GUI matrix about the rectangle's
 * center to draw the texture, then restores the matrix.
 */
using UnityEngine;

public class xmlloading : MonoBehaviour {
    GUITexture bgtexture;    
    public Texture2D wheelTexture;			// the texture for the wheel, doh!    
	private Rect wheelPosition;				// the rect for the wheel (gui coords are flipped upside-down)
    private Vector2 wheelCenter;		// the absolute center of the wheel
    private float angle=10f;
    GUIText loadingtext;
    private Vector2 deltaPivot = Vector2.zero;  
	// Use this for initialization
	void Start () {
        loadingtext=GameObject.Find("loadText").guiText;
        loadingtext.pixelOffset = new Vector2(Screen.width / 2.2f, Screen.width/2);
        bgtexture = GameObject.Find("wheel").guiTexture;
        bgtexture.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // A square one fifth of the screen width whose left edge and top both derive from the
        // width; for example, 1280 wide gives x 556.5, y 256 and size 256.
        wheelPosition = new Rect(Screen.width / 2.3f, Screen.width / 5, Screen.width / 5, Screen.width / 5);
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
        angle += 100 * Time.deltaTime;
	}
    void OnGUI()
    {     
        Matrix4x4 matrixBackup = GUI.matrix;

        // Positive angles turn clockwise on screen because GUI y points down.
        GUIUtility.RotateAroundPivot(angle, wheelPosition.center);
        GUI.DrawTexture(wheelPosition, wheelTexture);

        // undo transformations we made, doh!
        GUI.matrix = matrixBackup;
        
    }
}
