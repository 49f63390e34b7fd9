/*
 * Draws a steering-wheel texture with immediate-mode GUI and turns it as the pointer is dragged
 * around its centre. The turn is kept in degrees in the static angle, which snaps to 0.1 on
 * release.
 */
using UnityEngine;

public class steering : MonoBehaviour {

    public Texture2D texture;
    
	public Vector2 size = new Vector2(128f,128f);
	public static float angle = 0;
	Vector2 pos=new Vector2(0,0);
	Rect rect;
	Vector2 pivot;
	bool rotating, nowLerp;
	float initialMouseAngle;

	// Use this for initialization
	void Start ()
    {   
        UpdateSettings();
    }

    void UpdateSettings()
    {
		pos=new Vector2(transform.localPosition.x,transform.localPosition.y);
        // rect is centred on the transform's local x and y, read as GUI pixels.
        rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
        pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
    }

	void OnGUI ()
    {

		if (Application.isEditor)
        {
			UpdateSettings();
		}

		Vector2 mousePos = Input.mousePosition;
		// Input measures y from the bottom of the screen and GUI measures it from the top, so y is
		// flipped.
		mousePos.y = Screen.height - mousePos.y;

		if (Input.GetMouseButtonDown(0) && rect.Contains(mousePos))
        {
			Vector2 diff = mousePos - pivot;
			// Subtracting the current angle keeps the wheel from jumping when grabbed. Example:
			// with pivot (100,100), a press at (150,100) and angle 0 this gives 0; dragging to
			// (100,150) gives atan2(50,0), which is 90 degrees.
			initialMouseAngle = Mathf.Atan2(diff.y, diff.x) - angle * Mathf.Deg2Rad;
            rotating = true;
		}
        else if (Input.GetMouseButton(0) && rotating)
        {
			Vector2 diff = mousePos - pivot;
			angle = (Mathf.Atan2(diff.y, diff.x) - initialMouseAngle) * Mathf.Rad2Deg;
			print("value of angle"+angle);
		}
        else if (Input.GetMouseButtonUp(0))
        {
			angle=0.1f;
			rotating = false;
		}

		// saving a copy of the current matrix of guiMatrix 
		Matrix4x4 guiMatrix = GUI.matrix;
		
		// rotating the GUI around the pivot
		GUIUtility.RotateAroundPivot(angle, pivot);
		
		GUI.DrawTexture(rect, texture);
		
		// setting the guiMatrix back to what it was. 
		GUI.matrix = guiMatrix;
	}

    void Update ()
    {

	}

}
