/*
 * Runs the in-game settings and pause menu. Awake finds the player and the UI objects by tag.
 * Start hides the popup panels and places the camera, and when a PLAYERDETAILS object exists it
 * hands that object the player's components and calls setData. UI buttons call the public methods,
 * which do these things: cycle three camera mounts, pair a half-speed slow motion with a zoom that
 * halves look speed, step the quality level, and pause the game by setting Time.timeScale to zero.
 * Update shows the score submission once after death and toggles mouse look. Nearly every method
 * uses objects that Awake looks up, so Awake must run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

[System.Serializable]
public class gameSettings : MonoBehaviour
{
    public static bool OriginalOn = true;
    public bool PCMODE;
    public GameObject pc_spawn;
    public MouseLook[] mouseLook;
    public bool canLook = true;
    public GameObject[] camPositions;
    public Camera cam;
    /// <summary>
    /// Mount number, 1 to 3, that the next pressCamButton call applies before advancing it; Start
    /// also applies it once.
    /// </summary>
    public int camPosINT = 3;
    public Texture2D crosshairTexture;
    public Rect position;
    public bool dead;
    public bool autoSave;
    public GameObject shop;
    public GameObject highScores;
    public GameObject submitScore;
    public GameObject Player;

    //-----SETTINGS
    
    public int qLevels = 3;
    public GameObject qualityOB;
    public GameObject senseSlider;
    public Text sliderVal;
    public GameObject zoomButtonOBJ;
    public GameObject slowmoButtonOBJ;
    public Text totalKillsText;
    public PlayerRelativeControl pRelativeControl;

    /// <summary>
    /// 1 while slow motion is on, 0 otherwise. The zoom button only turns zoom on while this is 1,
    /// and buttonPress reads it to choose the time scale when the menu closes.
    /// </summary>
    public int slowMoInt;
    public int zoomButtonInt;
    /// <summary>
    /// Field of view saved when zoom turns on and restored when it turns off.
    /// </summary>
    public float BU_fov = 80;
    public float speed = 1;
    /// <summary>
    /// 1 while zoom is active; toggleSlowMo checks it so that turning slow motion off also undoes
    /// the zoom.
    /// </summary>
    public int zoomInt;

    //Player Parts to Disable
    public GameObject playerBod;
    public GameObject playerArms;
    public GameObject playerHead;
    public GameObject playerHelmet;

    /// <summary>
    /// setCamPosition writes the mount it applied into camBackupInt. When the menu opens,
    /// buttonPress copies that into camBackup before moving to mount 2, so the player's own view
    /// can be put back on close.
    /// </summary>
    public int camBackup = 3;
    public int camBackupInt = 3;

    public playerlogindetails pDetails;
    public bool showSubmitBool = false;

    //BUTTON STUFF
    public GameObject hud;
    public Button menuButton;
    /// <summary>
    /// True while the pause menu is shown; each buttonPress call flips it.
    /// </summary>
    public bool btnPressed;
    public bool sendingData;

    //GLOBAL CHAT
    public bool globalChatOpen;
    public Button globalChatButton;
    public GameObject globalChatUI;

    public void updateKillText()
    {
        totalKillsText.text = PlayerPrefs.GetInt("LifetimeKills").ToString();
    }

    /// <summary>
    /// Applies the mount held in camPosINT, then advances it 1→2→3→1; any other value does nothing.
    /// </summary>
    public void pressCamButton()
    {
        if(camPosINT == 1)
        {
            setCamPosition(1);
            camPosINT = 2;

        }
        else if(camPosINT == 2)
        {
            setCamPosition(2);
            camPosINT = 3;
        }
        else if (camPosINT == 3)
        {
            setCamPosition(3);
            camPosINT = 1;
        }
    }

    /// <summary>
    /// Toggles slow motion and shows the zoom button only while slow motion is on.
    /// </summary>
    public void slowMoButton()
    {
        if(slowMoInt == 0)
        {
            toggleSlowMo(1);
            slowMoInt = 1;
            zoomButtonOBJ.SetActive(true);
        }
        else if (slowMoInt == 1)
        {
            toggleSlowMo(0);
            slowMoInt = 0;
            zoomButtonOBJ.SetActive(false);
        }
    }

    public void zoomButton()
    {
        if(zoomButtonInt == 0)
        {
            // Zoom can only start during slow motion; a press while slow motion is off is ignored.
            if(slowMoInt == 1)
            {
                toggleZoom(1);
                zoomButtonInt = 1;
            }

        }
        else if(zoomButtonInt == 1)
        {
            toggleZoom(0);
            zoomButtonInt = 0;
        }
    }



    public void zoomSlow(float fov)
    {
        cam.GetComponent<Camera>().fieldOfView = fov;
    }


    /// <summary>
    /// Case 1 saves the field of view, doubles the far clip plane, halves the horizontal look speed
    /// and narrows the view to 25. Case 0 reverses each step. Example: look speed 10 and view 80
    /// become 5 and 25, then 10 and 80 again. Two calls of the same case in a row compound the
    /// change (clip plane ×4, speed ÷4), so callers keep them paired through zoomInt and
    /// zoomButtonInt.
    /// </summary>
    public void toggleZoom(int YN)
    {
        switch (YN)
        {
            case 0:
                zoomInt = 0;
                cam.GetComponent<Camera>().farClipPlane = ((Camera)cam.GetComponent(typeof(Camera))).farClipPlane / 2;
                zoomSense((pRelativeControl.rotationSpeed.x * 2));
                zoomSlow(BU_fov);
                break;
            case 1:
                zoomInt = 1;
                // Must be read before zoomSlow(25f) overwrites it, or the earlier view could not
                // be restored.
                BU_fov = ((Camera)cam.GetComponent(typeof(Camera))).fieldOfView;
                cam.GetComponent<Camera>().farClipPlane = ((Camera)cam.GetComponent(typeof(Camera))).farClipPlane * 2;
                zoomSense((pRelativeControl.rotationSpeed.x / 2));
                zoomSlow(25f);
                break;
        }
    }

    /// <summary>
    /// Turning slow motion off first undoes an active zoom, so view and look speed are normal again
    /// before time runs at full speed. Turning it on only halves Time.timeScale and leaves
    /// slowMoInt to the caller.
    /// </summary>
    public void toggleSlowMo(int YN)
    {
        switch (YN)
        {
            case 0:
                if(zoomInt == 1)
                {
                    toggleZoom(0);
                    zoomButtonInt = 0;
                }
                Time.timeScale = 1f;
                slowMoInt = 0;
                break;
            case 1:
                Time.timeScale = 0.5f;
                break;
        }
    }

    /// <summary>
    /// Reparents the camera to one of three mounts and snaps it to that mount's position and
    /// rotation, so it then moves with the mount. Mounts 1 and 2 show the whole body; mount 2 uses
    /// a wider 95 view. Mount 3 hides body, head and helmet and keeps only the arms. camPositions
    /// needs at least three entries. A value outside 1–3 changes nothing, camBackupInt included.
    /// </summary>
    public void setCamPosition(int CAMINT)
    {
        switch (CAMINT)
        {
            case 1:
                camBackupInt = 1;

                playerBod.SetActive(true);
                playerArms.SetActive(true);
                playerHead.SetActive(true);
                playerHelmet.SetActive(true);

                cam.transform.SetParent(camPositions[0].transform);
                cam.transform.position = camPositions[0].transform.position;
                cam.transform.rotation = camPositions[0].transform.rotation;
                cam.GetComponent<Camera>().fieldOfView = 80f;
                break;

            case 2:
                camBackupInt = 2;


                playerBod.SetActive(true);
                playerArms.SetActive(true);
                playerHead.SetActive(true);
                playerHelmet.SetActive(true);

                cam.transform.SetParent(camPositions[1].transform);
                cam.transform.position = camPositions[1].transform.position;
                cam.transform.rotation = camPositions[1].transform.rotation;
                cam.GetComponent<Camera>().fieldOfView = 95f;
                break;

            case 3:
                camBackupInt = 3;

                playerBod.SetActive(false);
                playerArms.SetActive(true);
                playerHead.SetActive(false);
                playerHelmet.SetActive(false);

                cam.transform.SetParent(camPositions[2].transform);
                cam.transform.position = camPositions[2].transform.position;
                cam.transform.rotation = camPositions[2].transform.rotation;
                cam.GetComponent<Camera>().fieldOfView = 80f;
                break;
        }

    }

    /// <summary>
    /// Replaces only the x part of rotationSpeed; y is kept.
    /// </summary>
    public void zoomSense(float speed)
    {
        pRelativeControl.rotationSpeed = new Vector2(speed, pRelativeControl.rotationSpeed.y);
    }
    public void setSense()
    {
        // Takes x from the sensitivity slider and resets y to a fixed 35, unlike zoomSense, which
        // keeps y.
        pRelativeControl.rotationSpeed = new Vector2(((Slider)senseSlider.GetComponent(typeof(Slider))).value, 35f);
    }

    /// <summary>
    /// Steps up one quality level, then reads back the level actually in effect. This keeps qLevels
    /// and the label following Unity rather than the requested index.
    /// </summary>
    public void plusQuality()
    {
        qLevels++;
        QualitySettings.SetQualityLevel(qLevels);
        qLevels = QualitySettings.GetQualityLevel();
        ((Text)qualityOB.GetComponent(typeof(Text))).text = QualitySettings.GetQualityLevel().ToString();
    }

    /// <summary>
    /// Same as plusQuality, one level down; the read-back again keeps qLevels matching the level in
    /// effect.
    /// </summary>
    public void minusQuality()
    {
        qLevels--;
        QualitySettings.SetQualityLevel(qLevels);
        qLevels = QualitySettings.GetQualityLevel();
        ((Text)qualityOB.GetComponent(typeof(Text))).text = QualitySettings.GetQualityLevel().ToString();
    }

    /// <summary>
    /// Writes the current resolution into the same label the quality methods use, replacing the
    /// quality number.
    /// </summary>
    public void GETRES()
    {
        ((Text)qualityOB.GetComponent(typeof(Text))).text = Screen.currentResolution.ToString();
    }

    public void SETRES()
    {
        // Switches to full screen at the first entry of Screen.resolutions; res must hold at least
        // one entry.
        Resolution[] res = Screen.resolutions;
        Screen.SetResolution(res[0].width, res[0].height, true);
    }

    /// <summary>
    /// Hides the shop, high score and submit panels. Start calls it after Awake has found them.
    /// </summary>
    public void hideWindows()
    {
        shop.SetActive(false);
        highScores.SetActive(false);
        submitScore.SetActive(false);

    }

    /// <summary>
    /// FindWithTag only returns active objects, so the player and panels must be active when the
    /// scene loads; Start then hides the panels.
    /// </summary>
    void Awake()
    {
        Player = GameObject.FindWithTag("Player");
        shop = GameObject.FindWithTag("shop");
        highScores = GameObject.FindWithTag("highscores");
        submitScore = GameObject.FindWithTag("sub");


        //LOCK CURSOR
        Screen.lockCursor = true;
        //SET QUALITY LEVEL BOX
        qualityOB = GameObject.FindWithTag("qualityText");
        // Syncs qLevels with the level in effect, so the first plus or minus press steps from it.
        qLevels = QualitySettings.GetQualityLevel();
        ((Text)qualityOB.GetComponent(typeof(Text))).text = QualitySettings.GetQualityLevel().ToString();

        //SETTINGS
        senseSlider = GameObject.FindWithTag("senseSlider");
        sliderVal = (Text)GameObject.FindWithTag("sliderVal").GetComponent(typeof(Text));

        //Zoom and slowmo buttons
        zoomButtonOBJ.SetActive(false);

        // Cached here because zoom, sensitivity and the menu all change rotationSpeed through it.
        pRelativeControl = (PlayerRelativeControl)Player.GetComponent(typeof(PlayerRelativeControl));
    }

    public void Start()
    {
        hideWindows();
        setCamPosition(camPosINT);

        // In PC mode the FPS controller drives the player instead of the relative control, and the
        // player is moved to pc_spawn.
        if(PCMODE)
        {
            FPSInputController fpsController = (FPSInputController)Player.GetComponent(typeof(FPSInputController));
            fpsController.enabled = true;
            PlayerRelativeControl relativeControl = (PlayerRelativeControl)Player.GetComponent(typeof(PlayerRelativeControl));
            relativeControl.enabled = false;
            Player.transform.position = pc_spawn.transform.position;
        }

        // When a PLAYERDETAILS object exists, it gets the player's LevelS, the save object and the
        // player before setData runs, so setData can use them. Otherwise this step is skipped.
        if ((GameObject.FindWithTag("PLAYERDETAILS")) != null)
        {
            pDetails = (playerlogindetails)GameObject.FindWithTag("PLAYERDETAILS").GetComponent(typeof(playerlogindetails));
            pDetails.levelSS = (LevelS)Player.GetComponent(typeof(LevelS));
            pDetails.playersave = GameObject.FindWithTag("PLAYERRELATIVESAVE");
            pDetails.player = Player;
            pDetails.setData();
        }
        
    }


    //FUNCTIONS

    public void showSubmit()
    {
        // Set first so Update calls showSubmit only once after death. Movement and mouse look then
        // stop, and the submit panel shows the LevelS score.
        showSubmitBool = true;
        GameObject soldier = GameObject.FindWithTag("soldier");
        PlayerRelativeControl relativeControl = (PlayerRelativeControl)Player.GetComponent(typeof(PlayerRelativeControl));
        relativeControl.enabled = false;
        disableMouseLook();
        submitScore.SetActive(true);
        Text scoreT = (Text)GameObject.FindWithTag("score").GetComponent(typeof(Text));
        scoreT.text = ((LevelS)Player.GetComponent(typeof(LevelS))).score.ToString();
    }

    public void Update()
    {
        if (dead && !showSubmitBool)
        {
            showSubmit();
        }
        // The sensitivity label follows the slider only while the menu panel is visible.
        if(highScores.activeSelf)
        {
            sliderVal.text = ((Slider)senseSlider.GetComponent(typeof(Slider))).value.ToString();
        }

        //IF PRESS B
        if (Input.GetKeyDown(KeyCode.B) || Input.GetKeyDown(KeyCode.I))
        {
            if (canLook)
            {
                disableMouseLook();
            }
            else
            {
                enableMouseLook();
            }
        }
    }
    public void enableMouseLook()
    {
        canLook = true;
        Screen.lockCursor = true;
        MouseLook ml = (MouseLook)Player.GetComponent(typeof(MouseLook));
        ml.enabled = true;
    }
    public void disableMouseLook()
    {
        canLook = false;
        Screen.lockCursor = false;
        MouseLook ml = (MouseLook)Player.GetComponent(typeof(MouseLook));
        ml.enabled = false;
    }

    /// <summary>
    /// Runs getData on the PLAYERDETAILS object as a coroutine owned by this component.
    /// </summary>
    public void Reset()
    {
        playerlogindetails loginDetails = (playerlogindetails)GameObject.FindWithTag("PLAYERDETAILS").GetComponent(typeof(playerlogindetails));
        StartCoroutine(loginDetails.getData());
    }

    public void hideHUD()
    {
        hud.SetActive(false);
    }
    public void showHUD()
    {
        hud.SetActive(true);
        menuButton.interactable = true;
    }

    //BUTTONS/

    public void buttonPress()
    {
        // High scores are downloaded on every press, whether the menu opens or closes.
        Highscores highscores = (Highscores)GetComponent(typeof(Highscores));
        highscores.DownloadHighscores();
        if (sendingData == false)
        {
            sendingData = true;
            Debug.Log("BUTTON PRESSED");
            Dictionary<string, object> analyticsDict = new Dictionary<string, object>{
            {"MENU OPEN/CLOSED", 1}
            };
            // Sends a MenuPressed analytics event and logs the result.
            AnalyticsResult analyticsResult = Analytics.CustomEvent("MenuPressed", analyticsDict);
            Debug.LogError(analyticsResult);
        }
        //DISABLE IF WE ARE SHOWNG ALREADY
        if(btnPressed)
        {
            // Closing: show the HUD, restore time to 0.5 or 1 depending on slow motion, and return
            // the camera to the mount saved in camBackup.
            showHUD();
            Time.timeScale = slowMoInt == 1 ? 0.5f : 1f;
            setCamPosition(camBackup);
            //ENABLE SLOWMO BUTTON
            Button slowButtonS = (Button)slowmoButtonOBJ.GetComponent(typeof(Button));
            slowButtonS.interactable = true;

            //END
            highScores.SetActive(false);
            btnPressed = false;
            Debug.Log("BUTTON TRUE");
        }
        else if (btnPressed == false)
        {
            // Opening: refresh the kill count, save the current mount and move the camera to mount
            // 2 for the menu view.
            updateKillText();
            //DISABLE BUT SHOW MENU

            camBackup = camBackupInt;
            setCamPosition(2);
            //MAke sure slider matches sense
            sliderVal.text = pRelativeControl.rotationSpeed.x.ToString();
            // The slider is set to the current look speed, so the menu shows whatever zoom or
            // earlier settings left in place.
            Slider slider = (Slider)senseSlider.GetComponent(typeof(Slider));
            slider.value = pRelativeControl.rotationSpeed.x;
            
            hideHUD();
            //DISABLE SLOWMO BUTTON
            Button slowButton = (Button)slowmoButtonOBJ.GetComponent(typeof(Button));
            // The slow motion button is locked while paused so it cannot move Time.timeScale off
            // zero; closing unlocks it.
            slowButton.interactable = false;
            //END
            Time.timeScale = 0f;
            Debug.Log("BUTTON false");
            highScores.SetActive(true);
            btnPressed = true;
        }
        sendingData = false;
    }

    /// <summary>
    /// Opens or closes the chat panel. Both paths set Time.timeScale to 1, so chat never pauses the
    /// game. globalChat polls for messages while globalChatOpen is true.
    /// </summary>
    public void chatButtonPress()
    {
        if (globalChatOpen)
        {
            //CLOSE
            Time.timeScale = 1f;
            globalChatOpen = false;
            globalChatUI.SetActive(false);
        }
        else if (globalChatOpen == false)
        {
            //OPEN
            Time.timeScale = 1f;
            globalChatOpen = true;
            globalChatUI.SetActive(true);
        }


    }

    //POST


    public void addnew(string name1)
    {
        Debug.Log("ADDING SCORE");
        pRelativeControl.enabled = true;
        playerlogindetails loginDetails = (playerlogindetails)GameObject.FindWithTag("PLAYERDETAILS").GetComponent(typeof(playerlogindetails));
        // The name submitted is the logged-in user from PLAYERDETAILS, paired with the LevelS
        // score.
        pname = loginDetails.user;

        Debug.Log(pname + ": " + ((LevelS)Player.GetComponent(typeof(LevelS))).score);
        Highscores highscores = (Highscores)GetComponent(typeof(Highscores));
        highscores.AddNewHighscore(pname, ((LevelS)Player.GetComponent(typeof(LevelS))).score);
        Debug.Log(pname + ": " + ((LevelS)Player.GetComponent(typeof(LevelS))).score);
        // Time resumes at full speed, and the submit button is disabled so the score is sent once.
        Time.timeScale = 1f;
        GameObject btn = GameObject.FindWithTag("BTN_SUB");
        Button submitButton = (Button)btn.GetComponent(typeof(Button));
        submitButton.interactable = false;
    }

    public void quit()
    {
        Application.Quit();
    }
    public string pname;
}
