/*
 * Drives a Unity IMGUI menu that draws one of several screens on each OnGUI pass: the main menu, a
 * settings page, a full-screen help image, or a quit confirmation. Boolean flags choose the
 * screen. Start sets the flags from the loaded scene index and normalises the stored sound
 * setting, and Update flips the quit dialog on Escape. OnGUI reads and writes the same flags, so a
 * click changes the screen on the next pass. Audio preferences are kept in PlayerPrefs as the
 * strings "True" and "False", and each button plays the click only while "Sound Status" reads
 * "True".
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class MainMenuUI : MonoBehaviour
{  
    #region Variabless
    private string deviceName;
    /// <summary>
    /// isMainMenu starts true, so any scene index not matched in Start keeps showing the main menu.
    /// </summary>
    bool isMainMenu = true;
    bool isGamePlay;   
    bool isPause;
    bool isMainMenuHelp;
    bool isMissionSelection;
    /// <summary>
    /// isQuit takes precedence in OnGUI: while it is true, only the quit confirmation is drawn,
    /// whatever the other flags hold.
    /// </summary>
    bool isQuit;
    bool isSettings;
  
  #endregion

    #region Textures
    public Texture mainMenuBG;
    Texture2D mainMenuBtnBG;
    Texture texQuit;
    Texture PlayBtn;
    Texture helpBtn;
    public Texture helpText;
    Texture okBtn;
    Texture mission1BG;
    Texture startBtn;
    Texture instructionBG;
    Texture nextDisBtn;
    Texture backBtn;
    Texture lockText;
    Texture backText;
    Texture startDisBtn;
    Texture musicOnText;
    Texture musicOffText;
    Texture soundFxOnText;
    Texture soundFxOffText;
    Texture texTryme;
    Texture MoreApps;
    Texture texShare;
    #endregion

    #region variables
    public GUISkin mySkin;
    Texture[] MissionsThumbs = new Texture[5];

    int scrollVal;
    public int i = 0;

    int mainDialogX;
    int mainDialogY;
    int mainDialogWidth;
    int mainDialogheight;
    int mainButtonX;
    int mainButtonY;
    int mainButtonWidth;
    int mainButtonHeight;

    int helpImageX;
    int helpImageY;
    int helpImageWidth;
    int helpImageHeight;

    //Start Button
    int startButtonX;
    int startButtonY;
    int startButtonWidth;
    int startButtonHeight;

    //Arrow Button
    int arrowButtonX;
    int arrowButtonY;
    int arrowButtonWidth;
    int arrowButtonHeight;
    float SW = Screen.width, SH = Screen.height;

    #endregion
   public Texture[] leve1s;

   AudioSource[] allAudioSources; 
   
   
    public GameObject musicOff;
	
	public AudioClip btn_click;

    /// <summary>
    /// A square whose side is 0.256 of the screen height, anchored at the bottom-left corner; at a
    /// height of 1080 the side is about 276.5 and the top edge sits at about 803.5.
    /// </summary>
    Rect rectTryMe = new Rect(0, (Screen.height - (Screen.height * 0.256f)), (Screen.height * 0.256f), (Screen.height * 0.256f));

		bool istexTryMe=true;
    Texture texTitle;
	int imagecount=1;
	
	
	public Camera MainCamera;
    #region MAIN METHODS
	
	
    
   

    public void Awake()
    {
        // Cached once in Awake, so the array holds only the AudioSource components that exist when
        // this object wakes.
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[]; //Find all of the scene's AudioSource components
        
    }
	
	
	
	
    // Use this for initialization
    public void Start()
    {

        // Resets the time scale to 1, so timers and WaitForSeconds run at normal speed here
        // whatever value an earlier scene left.
        Time.timeScale = 1;


       
		


		  // "False" is kept, and any other value, including a key that was never set, is rewritten
		  // as "True", so later checks only need to compare against "True".
		  if (PlayerPrefs.GetString("Sound Status") == "False")//SHOW IF AUDIO OFF
        {
            PlayerPrefs.SetString("Sound Status", "False");
            PlayerPrefs.Save();
        }
        else                                           //SHOW IF AUDIO ON
        {
            PlayerPrefs.SetString("Sound Status", "True");
            PlayerPrefs.Save();
        }


        // Scene 0 shows the main menu, scenes 1 to 4 set the gameplay flag and clear the menu, and
        // any other index keeps the field defaults.
        if (Application.loadedLevel == 0)
            {                                                                  //placing main menu
                isMainMenu = true;
                isGamePlay = false;
               
                isMainMenuHelp = false;                                           //On Main menu help display in false
            }
		if(Application.loadedLevel==1)                                                    //place all other levels
		{
            isGamePlay                  = true;
            isMainMenu                  = false;
          
            isMainMenuHelp              = false;
		}
		if(Application.loadedLevel==2)
		{
            isGamePlay = true;
            isMainMenu = false;
       
            isMainMenuHelp = false;
        }

        if (Application.loadedLevel == 3)
        {
            isGamePlay = true;
            isMainMenu = false;
          
            isMainMenuHelp = false;
        }
        if (Application.loadedLevel == 4)
        {
            isGamePlay = true;
            isMainMenu = false;
           
            isMainMenuHelp = false;                 //On Main menu help display in false
        }

        LoadMyResources();

        #region Main menu UI
        // For a 1920 by 1080 screen the dialog is 960 by 540 at (480, 540), flush with the bottom
        // edge. The button is 384 by 192 at (734, 636) once the float results are truncated to
        // int.
        mainDialogWidth = Screen.width / 2;
        mainDialogheight = Screen.height / 2;
        mainDialogX = Screen.width / 2 - mainDialogWidth / 2;
        mainDialogY = Screen.height - mainDialogheight;

        mainButtonWidth = (int)(mainDialogWidth / 2.5f);
        mainButtonHeight = (int)mainButtonWidth / 2;

        mainButtonX = (int)(mainDialogX + mainDialogWidth / 2 - mainButtonWidth / 1.7f);
        mainButtonY = mainDialogY + mainButtonHeight / 2;
        #endregion

        #region HELP UI
        // At 1920 by 1080 the help image is 1476 by 830 at (91, 78). The start button is 369 by
        // 118 at (645, 766), centred on the image with a gap of 0.2 of its own height below it.
        // The arrow is 230 by 553 at (0, 217), vertically centred on the image.
        helpImageWidth = (int)(Screen.width / 1.3f);
        helpImageHeight = (int)(Screen.height / 1.3f);
        helpImageX = (int)(Screen.width / 2 - helpImageWidth / 1.7f);
        helpImageY = (int)(Screen.height / 2 - helpImageHeight / 1.8f);
        //////////////////////////////////////////////////////////////
        startButtonWidth = helpImageWidth / 4;
        startButtonHeight = helpImageHeight / 7;
        startButtonX = helpImageX + helpImageWidth / 2 - startButtonWidth / 2;
        startButtonY = (int)(helpImageY + helpImageHeight - startButtonHeight * 1.2f);
        /////////////////////////////////////////////////////////////
        arrowButtonWidth = (int)(startButtonWidth / 1.6f);
        arrowButtonHeight = (int)(helpImageHeight / 1.5f);
        arrowButtonX = 0;
        arrowButtonY = helpImageY + helpImageHeight / 2 - arrowButtonHeight / 2;
        #endregion
    }
    //update for exit
    public void Update()
    {
        
        ////exit from application when click on back button
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape toggles the flag, so a second press closes the quit dialog the same way its
            // cancel button does.
            isQuit             = !isQuit;

            if (PlayerPrefs.GetString("Sound Status") == "True")
		{
			// The second argument of PlayOneShot scales the clip's volume by 20.
			GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
		}
        }

       
        
    }
    public void OnGUI()
    {
       
        GUI.skin = mySkin;
        // Font sizes are written into the shared skin each pass so text tracks the current width,
        // for example 1920 / 20 = 96 for style 13. The skin must define at least 35 custom styles
        // because index 34 is read.
        mySkin.customStyles[13].fontSize = Screen.width / 20;
		mySkin.customStyles[32].fontSize = Screen.width / 60;
		mySkin.customStyles[33].fontSize = Screen.width / 30;
		mySkin.customStyles[34].fontSize = Screen.width / 34;
	
	 if(!isQuit)
	 {
        //Help display
        if (isMainMenuHelp)
        {
            Debug.Log("Help ---");
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), helpText);
            // Any key or mouse press returns from the help image to the main menu.
            if (Input.anyKeyDown) { isMainMenuHelp = false; isMainMenu = true;


			if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
           }
        }
		
		
		
		// Settings page. The main menu below checks !isSettings, so the two never draw together.
		if(isSettings)
		{
			// The settings page reuses the main menu background and panel, so only the buttons
			// change when switching between them.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainMenuBG);
			 GUI.Box(new Rect(Screen.width * 0.16f, Screen.height * 0.18f, Screen.width * 0.7f, Screen.height * 0.7f), "",mySkin.customStyles[5]);	
			
			
			// The button shows the available action, not the current state: with "Music On" at
			// "True" it offers turning music off, and with any other value it offers turning music
			// on.
			string musicStatus=PlayerPrefs.GetString("Music On");
    			if (musicStatus == "True")
    			   {
    			      if(GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.45f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[17]))                //music Off Button
    					{
        					PlayerPrefs.SetString("Music On", "False");
							// musicOff is activated when music is turned off and deactivated when
							// music is turned back on.
							musicOff.SetActive(true);
					    if (PlayerPrefs.GetString("Sound Status") == "True")
			               {
                              GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			               }
			 	  		}
    			   
			       }  
                else  if(GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.45f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[16]))               //music on Button
				   {
					
					PlayerPrefs.SetString("Music On", "True");
					musicOff.SetActive(false);
				if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
			    }
				   
    			
			
			// The sound setting is read once per pass, so after a toggle the opposite button
			// appears on the next pass.
			string soundStatus=PlayerPrefs.GetString("Sound Status");
			if (soundStatus == "True")
			{
                if(GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.35f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[18]))               //SFX Off Button
			{
				// The status is now "False", so the following check fails and turning effects off
				// plays no click.
				PlayerPrefs.SetString("Sound Status", "False");   
				if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
			} 
			
			}
			
			else  if(GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.35f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[19])) 
			{
				// The status is set before the check, so turning effects back on does play the
				// click.
				PlayerPrefs.SetString("Sound Status", "True");
			if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
				
			}
			
			
			
				// Back button: clearing isSettings lets the main menu draw again on the next frame.
				if(GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.55f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[20]))
				{
					
					isSettings=false;
					if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
				}
				
			
			
		}
		
        // Main menu UI
        if ( isMainMenu && !isSettings)
        {                 
			
			// Top to bottom, the screen shows play (0.3), settings (0.4), store page (0.5), help
			// (0.6) and the second level (0.7), though the code checks the buttons in a different
			// order.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainMenuBG);
			 GUI.Box(new Rect(Screen.width * 0.16f, Screen.height * 0.18f, Screen.width * 0.7f, Screen.height * 0.7f), "",mySkin.customStyles[5]);	
			
			
			
		 if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.3f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[1]) )
                    {
                       
                        // The coroutine runs synchronously up to its first yield, so the activity
                        // indicator is already started when the level load is requested.
                        StartCoroutine(Load());  
                        Application.LoadLevel(1);
						if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
                    }
		  			
			
			 if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.5f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[2]) ) 
                    {
                        // Opens an external store page in the platform's browser or store app, and
                        // the menu state is left unchanged.
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
						if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
                    }
					
					
			
			if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[3]))               //Music_Btn
                {
					// Settings takes over drawing from the next pass, because the main menu block
					// requires isSettings to be false.
					isSettings=true;
					if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
                }
			
			if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.6f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[4]))
                    {
                        // Clearing isMainMenu keeps the menu hidden while help is shown, and the
                        // help block sets it back.
                        isMainMenuHelp = true;
                        isMainMenu = false;
						if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
                    }
					
					
				if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.7f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[6]))
                    {
                       
                        StartCoroutine(Load());  
                        // Same sequence as the play button, but it loads scene 2.
                        Application.LoadLevel(2);
						if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
                    }
					
					
					
        }
	}
		else {
			
			// The quit confirmation uses its own panel style 21, which is taller and starts higher
			// than the menu panel.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainMenuBG);
			GUI.Box(new Rect(Screen.width * 0.16f, Screen.height * 0.12f, Screen.width * 0.7f, Screen.height * 0.75f), "",mySkin.customStyles[21]);
			
			 if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[23]))
                    {
                        // Requests application exit; in the editor Application.Quit has no effect.
                        Application.Quit();
						if (PlayerPrefs.GetString("Sound Status") == "True")
		           {
                       GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
			       }
                    }
          if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.52f, Screen.width * 0.35f, Screen.height * 0.07f),"",mySkin.customStyles[22])) {

                        // Cancel returns to whichever screen the other flags select, since they
                        // were left untouched while the dialog was open.
                        isQuit = false;
                        if (PlayerPrefs.GetString("Sound Status") == "True")
                        {
                            GetComponent<AudioSource>().PlayOneShot(btn_click, 20F);
                        }
                    }
			
			
			
		
		
		}
    }
    #endregion

    #region Load Resources

    public void LoadMyResources()
    {
    }
    #endregion
    /// <summary>
    /// Shows the large handheld activity indicator. The zero-second wait ends the coroutine after
    /// one yield, and nothing here stops the indicator, so it stays up while the next scene loads.
    /// </summary>
    public IEnumerator Load()                       //for android indecator   LoaddingBar Android
    {

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }
}
