/*
 * Runs one hunting level: Start uses the level number and gun choice left by the menu to set the
 * time limit, clip size and which scene objects show, and Update counts the tagged Stag and Pigin
 * objects each frame to decide win or failure. The countdown runs only once the static
 * countdownStarted flag is set, by Paneldelay1 or by the duck detectors. A time-up or empty-clip
 * popup leads through Failedpanel1 or Failedpanel to the fail flags, and CallOnce lets one result
 * run, ending with time scale nearly frozen. UI buttons reach the rest through gamemanagerbtn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour {
    public GameObject[] GameManagerpanels;
    [HideInInspector]
    public float countdownTime = 60;
    [HideInInspector]
    public bool iswin;
    [HideInInspector]
    public bool isfailed; 
    public static GameManager _instance;
    void Awake()
    {
        _instance = this;
    }
    public GameObject levels;

    /// <summary>
    /// Both arrays are indexed by level number minus one, so level 3 gets LevelTime[2] seconds and
    /// bulletclips[2] shots; each needs an entry for every playable level. It also caches the Gun
    /// that Update reads for the clip count.
    /// </summary>
    void MissionManager()
    {
        countdownTime = LevelTime[MenuManager.levelselectionnumber - 1];
        gun = FindObjectOfType<Gun>();
        gun.Clip = bulletclips[MenuManager.levelselectionnumber - 1];
    }
    public float[] LevelTime;
    public int[] bulletclips;
    void Start()
    {
        // Static fields survive scene loads, so they are cleared here; otherwise a restart would
        // begin with the countdown running and every deer already fleeing.
        countdownStarted = false;
        Deermovemrnt.shotFired = false;
        Deermov1.shotFired = false;
        // Shows the gun model pair for the index saved by MenuManager's UseCar button; a value
        // outside 0 to 2 shows none.
        switch (PlayerPrefs.GetInt("Usecar"))
        {
            case 0:
                gunss[0].SetActive(true);
                gunsle[0].SetActive(true);
                break;
            case 1:
                gunss[1].SetActive(true);
                gunsle[1].SetActive(true);
                break;
            case 2:
                gunss[2].SetActive(true);
                gunsle[2].SetActive(true);
                break;
        }

        MissionManager();
        panelinstr1.transform.GetChild(MenuManager.levelselectionnumber - 1).gameObject.SetActive(true);
        panelinst2.transform.GetChild(MenuManager.levelselectionnumber - 1).gameObject.SetActive(true);
        // Per level, hides one or both friend objects; levels 2, 5, 7 and 9 also swap instrupanel
        // for insr1, so play goes through the Skip1 button rather than Skip.
        switch (MenuManager.levelselectionnumber)
        {
            case 1:
                friend1.SetActive(false);
                break;
            case 2:
                frind.SetActive(false);
                friend1.SetActive(false); 
                instrupanel.SetActive(false);
                insr1.SetActive(true);
                break;
            case 3:
                friend1.SetActive(false);
                break;
            case 4:
                frind.SetActive(false);
                break;
            case 5:
                frind.SetActive(false);
                friend1.SetActive(false);
                instrupanel.SetActive(false);
                insr1.SetActive(true);
                break;
            case 6:
                friend1.SetActive(false);
                break;
            case 7:
                frind.SetActive(false);
                friend1.SetActive(false);
                instrupanel.SetActive(false);
                insr1.SetActive(true);
                break;
            case 8:
                friend1.SetActive(false);
                break;
            case 9:
                frind.SetActive(false);
                instrupanel.SetActive(false);
                insr1.SetActive(true);
                break;
            case 10:
                friend1.SetActive(false);
                break;
        }
        player = GameObject.FindGameObjectWithTag("Player");
        popupOnce = true;
        gunscripts = FindObjectOfType<GunHanddle>();
        mainmenuaudiogm = gameObject.GetComponent<AudioSource>();
        CallOnce = true;
        // Seeds level 1 as unlocked on a first run so the unlock check in Update has a baseline.
        if (!PlayerPrefs.HasKey("Unlocklevels"))
        {
            PlayerPrefs.SetInt("Unlocklevels", 1);
        }
        levels.transform.GetChild(MenuManager.levelselectionnumber-1).gameObject.SetActive(true);
    }
    AudioSource mainmenuaudiogm;
    bool CallOnce;
    GameObject player;
    GunHanddle gunscripts;
    GameObject[] Stag;
    GameObject[] Pigin;
    public Text bulletcounter;
    Gun gun;
    public GameObject[] popup;
    bool popupOnce;
    string niceTime;
    public Text timertext;
    public GameObject player1;
    public static bool countdownStarted;
    void Update()
    {
        // Searched every frame; the win and fail tests below depend only on how many objects with
        // each tag are still in the scene.
        Stag = GameObject.FindGameObjectsWithTag("Stag");
        Pigin = GameObject.FindGameObjectsWithTag("Pigin");
        // 1 unmutes and 2 mutes, matching MenuManager's MusicOn and MusicOff; any other stored
        // value leaves the mute state as it is.
        switch (PlayerPrefs.GetInt("Musiconff"))
        {
            case 1:
                mainmenuaudiogm.mute = false;
                break;
            case 2:
                mainmenuaudiogm.mute = true;
                break;
        }
        // Counts down only while countdownStarted is set; Max clamps at 0 so the time-up branch
        // fires on the frame time runs out. With 75.4 seconds left, minutes is 1 and seconds is
        // 15, shown as 01:15.
        if (countdownTime > 0 && countdownStarted)
        {
            countdownTime = Mathf.Max(countdownTime - Time.deltaTime, 0);
            int minutes = Mathf.FloorToInt(countdownTime / 60);
            int seconds = Mathf.FloorToInt(countdownTime - minutes * 60);

            niceTime = string.Format("{00:00}:{01:00}", minutes, seconds);
        }
        else if (popupOnce && countdownStarted)
        {
            // popupOnce is shared with the empty-clip check below, so only the first of time-up or
            // out-of-ammo shows its popup and schedules a failure.
            popup[0].SetActive(true);
            player1.SetActive(false);
            Invoke("Failedpanel1", 3);
            popupOnce =false;
        }
        // Win when no target of the level's kind remains; levels 2 to 6 and 8 also fail when the
        // other tag's count equals the tested value, and since the win test comes first, clearing
        // the targets on that frame still wins. Levels 1, 7, 9 and 10 can only fail by time or
        // ammo.
        switch (MenuManager.levelselectionnumber)
        {
            case 1:
                if (Stag.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                }
                break;
            case 2:
                if (Pigin.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                }
                else if (Stag.Length == 2)
                {
                    isfailed = true;
                    iswin = false;
                }
                break;
            case 3:
                if (Stag.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                }
                else if(Pigin.Length == 3)
                {
                    isfailed = true;
                    iswin = false;
                }
                break;
            case 4:
                if (Pigin.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                }
                else if (Stag.Length == 2)
                {
                    isfailed = true;
                    iswin = false;
                }
                break;
            case 5:
                if (Stag.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                }
                else if (Pigin.Length == 3)
                {
                    isfailed = true;
                    iswin = false;
                }
                break;
            case 6:
                if (Pigin.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                }
                else if (Stag.Length == 2)
                {
                    isfailed = true;
                    iswin = false;
                }
                break;
            case 7:
                if (Stag.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                }
                break;
            case 8:
                if (Stag.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                }
                else if (Pigin.Length == 3)
                {
                    isfailed = true;
                    iswin = false;
                }
                break;
            case 9:
                if (Stag.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                } 
                break;
            case 10:
                if (Pigin.Length == 0)
                {
                    isfailed = false;
                    iswin = true;
                }
                break;
        }
        bulletcounter.text = gun.Clip.ToString();
        timertext.text = niceTime;
        // Fires only on the frame the clip is empty and no popup has shown; the failure itself
        // follows three seconds later in Failedpanel.
        if (gun.Clip == 0 && popupOnce)
        {
            popup[1].SetActive(true);
            player1.SetActive(false);
            Invoke("Failedpanel", 3);
            popupOnce = false;
        }
        // CallOnce lets only the first win or fail result run in this level.
        if (iswin && !isfailed && CallOnce)
        {
            // Unlocks the next level only when the player just beat the highest unlocked one,
            // stopping at 10, so replaying an earlier level unlocks nothing; each win still adds
            // 100 to Winscore.
            if (MenuManager.levelselectionnumber == PlayerPrefs.GetInt("Unlocklevels"))
            {
                if (PlayerPrefs.GetInt("Unlocklevels") != 10)
                {
                    PlayerPrefs.SetInt("Unlocklevels", PlayerPrefs.GetInt("Unlocklevels") + 1);
                }
            }
            PlayerPrefs.SetInt("Winscore", PlayerPrefs.GetInt("Winscore") + 100);
            popup[2].SetActive(true);
            iswin = false;
            mainmenuaudiogm.mute = false;
            player1.SetActive(false);
            CallOnce = false;
            Invoke("timedely", 4);
        }
        if (isfailed && !iswin && CallOnce)
        {
            GameManagerpanels[1].SetActive(true);
            isfailed = false;
            mainmenuaudiogm.mute = false;
            player1.SetActive(false);
            CallOnce = false;
            AdsManager.Instance.Level_Fail_CB_Unity_Admob();
            Invoke("timedelyfailed", 2);
        }
    }
    /// <summary>
    /// Called by Invoke three seconds after the out-of-ammo popup; the flags let the fail branch in
    /// Update run on the next frame.
    /// </summary>
    public void Failedpanel()
    {
        popup[1].SetActive(false);
        isfailed = true;
        iswin = false;
    }
    public void Failedpanel1()
    {
        popup[0].SetActive(false);
        isfailed = true;
        iswin = false;
    }
    /// <summary>
    /// Runs four seconds after a win; a time scale of 0.00001 nearly freezes scaled time, stalling
    /// pending Invoke calls too, until Home, Restart, Next or Resume set it back to 1.
    /// </summary>
    public void timedely()
    {
        Time.timeScale = 0.00001f;
        popup[2].SetActive(false);
        GameManagerpanels[0].SetActive(true);
        AdsManager.Instance.Level_Clear_CB_Unity_Admob();
    }
    public void timedelyfailed()
    {
        Time.timeScale = 0.00001f;
    }
    public GameObject instrupanel;
    public GameObject insr1;
    public GameObject fadein;
    public GameObject playergunview;
    public GameObject frind;
    public GameObject friend1;
    public GameObject[] gunss;
    public GameObject[] gunsle;
    public GameObject zoombtn;
    public GameObject shootbtn;
    public GameObject panelinstr1;
    public GameObject panelinst2;
    /// <summary>
    /// Scheduled seven seconds after Skip; only level 1 shows the joystick hint objects, hidden
    /// five seconds later by joudelay. This path does not set countdownStarted; in this file only
    /// Paneldelay1 does.
    /// </summary>
    public void Paneldelay()
    {
        fadein.SetActive(false);
        if (MenuManager.levelselectionnumber ==1)
        {
            joystickges.SetActive(true);
            joustick2.SetActive(true);
            Invoke("joudelay", 5);
        }
    }
    /// <summary>
    /// Runs two seconds after Skip1: shows the shooting controls, with zoom hidden in level 6, and
    /// turns the player's CharacterController and FPSController back on after looakatt turned them
    /// off.
    /// </summary>
    public void gundely()
    {
        frind.SetActive(false);
        friend1.SetActive(false); 
        zoombtn.SetActive(true);
        shootbtn.SetActive(true);
        if (MenuManager.levelselectionnumber == 6)
        {
            zoombtn.SetActive(false);
        }
        playergunview.SetActive(true);
        player.GetComponent<CharacterController>().enabled = true;
        player.GetComponent<FPSController>().enabled = true;
    }
    public void Paneldelay1()
    {
        fadein.SetActive(false);
        countdownStarted = true;
    }
    public GameObject joystickges;
    public GameObject joustick2;
    public void joudelay()
    {
        joystickges.SetActive(false);
        joustick2.SetActive(false);
    }
    public void gamemanagerbtn(string managerbtn)
    {
        switch (managerbtn)
        {
            case "Home":
                // The isloading flag makes MenuManager show its loading panel and an interstitial
                // when the menu scene starts.
                PlayerPrefs.SetInt("isloading", 1);
                Time.timeScale = 1;
                player1.SetActive(false);
                AdsManager.Instance.Main_Menu_Admob_Unity_CB();
                SceneManager.LoadScene(1);         
                break;
            // Scene 2 is the level scene and levelselectionnumber is static, so the same level
            // starts again.
            case "Restart":
                Time.timeScale = 1;
                SceneManager.LoadScene(2);
                break;
            case "Skip":
                instrupanel.SetActive(false);
                fadein.SetActive(true);
                Invoke("Paneldelay",7);
                break;
            case "Skip1":
                insr1.SetActive(false);
                fadein.SetActive(true);
                Invoke("gundely", 2);
                Invoke("Paneldelay1",7);
                break;
            case "Paused":
                mainmenuaudiogm.mute = false;
                GameManagerpanels[2].SetActive(true);
                player1.SetActive(false);  
                AdsManager.Instance.Level_Pause_Unity_CB_Admob();
                Time.timeScale = 0.00001f; 
                break;
            // The scene switch happens on a later frame, so the lines after LoadScene still run;
            // isnext makes MenuManager open straight on the level-select panel.
            case "Next":
                SceneManager.LoadScene(1);
                player1.SetActive(false);
                Time.timeScale = 1;
                AdsManager.Instance.Level_Selection_Admob_Unity_CB();
                PlayerPrefs.SetInt("isnext", 1);  
                break;
            case "RateUs":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.safarianimalhunter");
                break;
            case "Rewarded":  
                AdsManager.Instance.ShowUnityRewardedAdd();
                break;
            case "Resume": 
                player1.SetActive(true);
                GameManagerpanels[2].SetActive(false);
                Time.timeScale = 1;         
                break;
            // Every press sets both deer flags, hit or miss, so all deer start running after the
            // first shot.
            case "Shooting":
                gunscripts.Shoot();
                Deermovemrnt.shotFired = true;
                Deermov1.shotFired = true;
                break;
            case "Zoom":
                gunscripts.ZoomToggle();
                break;
           
        }
    }
}
