/*
 * Runs a pause menu that lays out retry, mute, home and close buttons as GUITextures sized from
 * the screen, then checks each tap against the screen rectangles of retry, close and home. Retry
 * reloads the current scene, close resumes play and hides the menu, and home loads the Menu scene.
 * Each of these also restores Time.timeScale to 1 and sets the listener volume from mute.mute1.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour
{
    private GUITexture menuBg;
    private GUITexture audioBtn;
    private GUITexture resetBtn;
    private GUITexture homeBtn;
    private GUITexture mGamesBtn;
    private GUITexture closeBtn;
    public string levelName;
    private bool mgamesclicked;
    public Color selectedOverColor;

    void Start()
    {
        levelName = Application.loadedLevelName;

        resetBtn = GameObject.Find("retry").guiTexture;
        // Negative y insets place the bottom row below each object's anchor point; each button is
        // a square one tenth of the screen width.
        resetBtn.pixelInset = new Rect((Screen.width / 3f), ((Screen.height / -4.7f)), (Screen.width / 10), (Screen.width / 10));

        audioBtn = GameObject.Find("mute").guiTexture;
        audioBtn.pixelInset = new Rect((Screen.width / 2), ((Screen.height / -4.7f)), (Screen.width / 10), (Screen.width / 10));

        homeBtn = GameObject.Find("home").guiTexture;
        homeBtn.pixelInset = new Rect(Screen.width / 5.5f, Screen.height / -4.7f, Screen.width / 10, Screen.width / 10);

        closeBtn = GameObject.Find("close").guiTexture;
        closeBtn.pixelInset = new Rect(Screen.width / 1.58f, Screen.height / 4.25f, Screen.width / 20, Screen.width / 20);

    }

    void Update()
    {

        // Unity reports the first touch as mouse button 0 by default, so this also catches taps on
        // phones.
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }

    }

    void MovementControl(Vector2 position)
    {

        if (resetBtn.GetScreenRect().Contains(position))
        {

            // The reload happens after this frame, so the lines below still run, and their effects
            // persist because timeScale and AudioListener.volume are not part of the scene.
            Application.LoadLevel(Application.loadedLevel);
            waypoints.islanded = false;

            Time.timeScale = 1;

            if (!mute.mute1)
            {
                AudioListener.volume = 1;
            }
            else
            {
                AudioListener.volume = 0;
            }
        }

        if (closeBtn.GetScreenRect().Contains(position))
        {
            // Clears the shared pause flag before hiding this menu; once the object is inactive,
            // this Update no longer sees taps.
            JControlledCar.gamepause = false;
            Time.timeScale = 1;
            gameObject.SetActive(false);

            if (!mute.mute1)
            {
                AudioListener.volume = 1;
            }
            else
            {
                AudioListener.volume = 0;
            }

        }

        if (homeBtn.GetScreenRect().Contains(position))
        {
            Time.timeScale = 1;
            Application.LoadLevel("Menu");

            if (!mute.mute1)
            {
                AudioListener.volume = 1;
            }
            else
            {
                AudioListener.volume = 0;
            }
        }
    }
}
