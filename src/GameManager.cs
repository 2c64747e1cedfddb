/*
 * Runs the game session as a singleton: Start loads saved player settings, builds one object per
 * game state and starts the first load into the main menu. Every scene change follows the same
 * steps: push the loading state, load the Loading scene, wait up to three seconds for a pending
 * interstitial ad, load the target scene additively, destroy the object tagged LOADING, then
 * change state. A coroutine requests an interstitial every 120 seconds, and LateUpdate shows it
 * once it is ready. Clearing the pending flag also ends the loading waits. Escape opens a
 * pre-close window and freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Filled once in Start; the coroutines push, pop and set these same instances.
/// </summary>
[System.Serializable]
public struct GameStates
{
    public Initial       initial;
    public ActionPhase   actionPhase;
    public Pause         pause;
    public Victory       victory;
    public Defeat        defeat;
    public Loading       loading;
}

public class GameManager : Singleton<GameManager>
{
    private const float MIN_LOADING_TIME = .1f;
    public Prefabs          prefabs;
    public int              currentLevelIndex;
    public int              currentVehicleIndex;
    int                     currentCameraIndex;
    int                     currentColorIndex;
    public int              currentGear;
    public float            soundVolume = 1f;
    public bool             busCanMove = true;
    public float            acumWheelRotation = 0f;
    public bool             accelerating = false;
    public bool             dropingMode = false;
    private int coins; 
	
	// State Machine
	public 	StateManager	stateManager;
	public 	GameStates		gameStates;
    
    /// <summary>
    /// Set when Escape opens the pre-close window, so a second Escape does nothing until
    /// setPreClose(false) is called.
    /// </summary>
    bool preCloseStatus = false;
    /// <summary>
    /// True from an interstitial request until LateUpdate displays it; the loading coroutines wait
    /// on it.
    /// </summary>
    bool interstitialPending = false;

    //Time Automatic
    private float currentTime=100;
    private int currentLevel=3; // Level 1 => 3 automatic boxes
   

    void Start()
    {
        Time.timeScale = 1f;
        PlayerInfo.Init();
        // Cycles the play counter through 1 to 4 and saves it, e.g. 4 becomes 5, which wraps back
        // to 1.
        PlayerInfo.currentPlay++;
        if (PlayerInfo.currentPlay > 4)
        {
            PlayerInfo.currentPlay = 1;
        }

        PlayerInfo.SaveValues();

        // The saved sound preference sets both NGUI's global volume and this manager's
        // soundVolume.
        if(PlayerInfo.soundOn == true)
		{
			NGUITools.soundVolume = 1f;
            soundVolume = 1f;
		}
		else
		{
			NGUITools.soundVolume = 0f;
            soundVolume = 0f;
		}

        // The session starts on the furthest unlocked level.
        currentLevelIndex = PlayerInfo.currentUnlockedLevel;
		
		stateManager 				= new StateManager();
		gameStates.initial 			= new Initial();
		gameStates.actionPhase		= new ActionPhase();
		gameStates.pause			= new Pause();
		gameStates.victory			= new Victory();
		gameStates.defeat			= new Defeat();
		gameStates.loading			= new Loading();
		// InitialLoading pushes the loading state on top of this and pops back to it.
		stateManager.SetState( gameStates.initial );

        AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");

        // Requests the first interstitial at once; LateUpdate displays it when it has loaded.
        if (isInterstitialPending() == false)
        {
            AdMobAndroid.requestInterstital("YOUR_INTERSTITIAL_AD_UNIT_ID");
            setInterstitialPending(true);
        }
        StartCoroutine(InitialLoading());

        StartCoroutine(showFullScreenAdRoutine());
    }

    void Update()
    {
        // Per-frame game logic is delegated to whichever state is current.
        stateManager.GetCurrentState().Update();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isPreCloseOpen())
            {
                Instantiate(prefabs.windowPreClose);
                setPreClose(true);

                // Freezes gameplay while the window is open; WaitForSeconds uses scaled time, so
                // the 120-second ad cycle stalls too.
                Time.timeScale = 0;
                AdMobAndroid.hideBanner(true);

                // When the menu's rotating tractor exists, its body and four wheel renderers are
                // turned off.
                if (GameObject.Find("rotatingTractor"))
                {
                    GameObject.Find("body").renderer.enabled = false;
                    GameObject.Find("Whl RL").renderer.enabled = false;
                    GameObject.Find("Whl RR").renderer.enabled = false;
                    GameObject.Find("Whl FL").renderer.enabled = false;
                    GameObject.Find("Whl FR").renderer.enabled = false;
                }
            }
        }
    }
	
    private void LateUpdate()
    {
        // Polled every frame. Once the requested ad has loaded, it is shown and the flag is
        // cleared, which releases any loading wait.
        if (isInterstitialPending() == true)
        {
            if (AdMobAndroid.isInterstitalReady())
            {
                AdMobAndroid.displayInterstital();
                setInterstitialPending(false);
            }
        }
    }

    IEnumerator InitialLoading()
    {
        stateManager.PushState( gameStates.loading );
        Application.LoadLevel( "Loading" );
        // Waits one frame so the Loading scene is active before the ad wait and the additive load.
        yield return null;

        if (interstitialPending)
        {
            float interstitialLoadingTime = 0f;
            // Allows a pending interstitial up to 3 seconds of scaled frame time, about 180 frames
            // at 60 fps.
            do
            {
                interstitialLoadingTime += Time.deltaTime;
                yield return null;
            } while (interstitialLoadingTime < 3F && interstitialPending);
        }

        AsyncOperation  asyncOperation  = Application.LoadLevelAdditiveAsync( "MainMenu" );
        float           loadingTime     = 0f;
        do
        {
            loadingTime += Time.deltaTime;
            yield return null;
        } while ( !asyncOperation.isDone );

        // Removes the object tagged LOADING once the additive load has finished.
        DestroyImmediate( GameObject.FindGameObjectWithTag( "LOADING" ) );
        Instantiate(prefabs.windowMainMenu);

		// Pops the loading state, returning to the initial state set in Start.
		stateManager.PopState( );
    }



    public void LoadLevel(int levelIndex)
    {
        // Stored before the routine starts, because it reads this to pick the scene and the time
        // budget.
        currentLevelIndex = levelIndex;
        StartCoroutine(LoadLevelRoutine());
    }

    void startFullScreenTimer()
    {
        if (isInterstitialPending() == false)
        {
            AdMobAndroid.requestInterstital("YOUR_INTERSTITIAL_AD_UNIT_ID");
            setInterstitialPending(true);
        }
    }
    /// <summary>
    /// Restarts itself after each wait, so a request is attempted every 120 seconds. It is skipped
    /// while one is still pending.
    /// </summary>
    IEnumerator showFullScreenAdRoutine()
    {
        yield return new WaitForSeconds(120f);
        startFullScreenTimer();
        StartCoroutine(showFullScreenAdRoutine());
    }

    IEnumerator LoadLevelRoutine()
    {
        // Clears vehicle input left over from the previous run.
        currentGear = 0;
        accelerating = false;
        acumWheelRotation = 0f;

        // The time budget grows by 200 per level: level 1 gives 300, level 2 gives 500 and level 3
        // gives 700.
        currentTime =  currentLevelIndex * 300 - 100 * (currentLevelIndex-1);
        //Increment the number of the automatic boxes
        //level1=3, level2=6, level3=9...
        currentLevel = currentLevelIndex * 3;



        stateManager.PushState( gameStates.loading );
        Application.LoadLevel( "Loading" );
        yield return null;

        if (interstitialPending)
        {
            float interstitialLoadingTime = 0f;
            do
            {
                interstitialLoadingTime += Time.deltaTime;
                yield return null;
            } while (interstitialLoadingTime < 3F && interstitialPending);
        }

        // Scene names are padded to three digits, e.g. level 7 loads "Level007".
        AsyncOperation  asyncOperation  = Application.LoadLevelAdditiveAsync( "Level" + currentLevelIndex.ToString("000") );
        float           loadingTime     = 0f;
        do
        {
            loadingTime += Time.deltaTime;
            yield return null;
        } while ( !asyncOperation.isDone );

        DestroyImmediate( GameObject.FindGameObjectWithTag( "LOADING" ) );

		// The action phase is pushed on top of the loading state, which stays on the stack.
		stateManager.PushState( gameStates.actionPhase );
    }

    public void BackToMenu()
    {
        StartCoroutine(BackToMenuRoutine());
    }

    IEnumerator BackToMenuRoutine()
    {
	    stateManager.PushState( gameStates.loading );
        Application.LoadLevel( "Loading" );
        yield return null;
        if (interstitialPending)
        {
            float interstitialLoadingTime = 0f;
            do
            {
                interstitialLoadingTime += Time.deltaTime;
                yield return null;
            } while (interstitialLoadingTime < 3F && interstitialPending);
        }
        AsyncOperation  asyncOperation  = Application.LoadLevelAdditiveAsync( "MainMenu" );
        float           loadingTime     = 0f;
        do
        {
            loadingTime += Time.deltaTime;
            yield return null;
        } while ( !asyncOperation.isDone );

        DestroyImmediate( GameObject.FindGameObjectWithTag( "LOADING" ) );

		// SetState is used instead of PopState because LoadLevelRoutine leaves both loading and
		// the action phase pushed.
		stateManager.SetState( gameStates.initial );
        Instantiate(prefabs.windowMainMenu);
    }
	
    /// <summary>
    /// Moves to the next level and saves only when it passes the furthest unlocked one, e.g.
    /// finishing level 3 with 3 unlocked unlocks 4. It does not load the level.
    /// </summary>
    public void IncrementLevel()
    {
		currentLevelIndex++;
		if(currentLevelIndex > PlayerInfo.currentUnlockedLevel)
		{
			PlayerInfo.currentUnlockedLevel = currentLevelIndex;
			PlayerInfo.SaveValues();
		}
    }

    public bool isPreCloseOpen()
    {
        return preCloseStatus;
    }

    public void setPreClose(bool state)
    {
        preCloseStatus = state;
    }

    public bool isInterstitialPending()
    {
        return interstitialPending;
    }

    public void setInterstitialPending(bool state)
    {
        interstitialPending = state;
    }


    public int GetCurrentCameraIndex() { return currentCameraIndex; }
    public void SetCurrentCameraIndex(int index) { currentCameraIndex = index; }
    public int GetVehicleCurrentColor() { return currentColorIndex; }
    public void SetVehicleCurrentColor(int colorIndex) { currentColorIndex = colorIndex; }

    //Automated Tracker
    public float GetCurrentTime() { return currentTime; }
    public void SetCurrentTime(float newTime) { currentTime = newTime; }
    public int GetCurrentLevel() { return currentLevel; }
    public void SetCurrentLevel(int lv) { currentLevel = lv; }
    public int GetCoins() { return coins; }
    public void SetCoins(int newCoins) { coins = newCoins; }
}
