/*
 * Drives the main menu scene by switching among the MainmenuPanels objects on named button
 * presses, storing the player's choices in PlayerPrefs and in the static levelselectionnumber for
 * the level scene to read. Start picks the opening panel from the isloading and isnext flags
 * GameManager leaves behind, Update redraws the gun carousel and score every frame, and
 * levelselection ends the flow by loading scene 2 after a two-second loading panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Diagnostics;
using UnityEngine.UI;
public class MenuManager : MonoBehaviour {
    public GameObject[] MainmenuPanels;
    /// <summary>
    /// Static so it survives the scene load; GameManager and camra use it minus one as a child or
    /// array index, so it runs from 1.
    /// </summary>
    public static int levelselectionnumber; 
    public static MenuManager _instance;
    void Awake()
    {
        _instance = this;
    }
    /// <summary>
    /// Carousel position, 0 to 2, kept in range by Next and Prev and shared by UseCar and Buy.
    /// </summary>
    int nextprevbtncounter;
    public GameObject[] carselect;
    public GameObject[] priceimage;
    public GameObject[] buyusebtn0;
    public GameObject[] buyusebtn1;
     public GameObject[] buyuse2;
    public GameObject levelunlock; 
    public GameObject[] soundonoff;
    public GameObject[] musiconoff;
    AudioSource mainmenuaudio;
    public Text winscore;
    /// <summary>
    /// Starts false, so the exit ad is skipped the first time the quit panel opens and plays only
    /// on a later opening after Cross.
    /// </summary>
    bool adsonce;
    void Start () {
        mainmenuaudio = gameObject.GetComponent<AudioSource>();
        nextprevbtncounter = 0;

        // Enables one level button per unlocked level in child order; with Unlocklevels at 3,
        // children 0 to 2 become clickable. An unset key reads as 0 and enables none.
        for (int i = 0; i < PlayerPrefs.GetInt("Unlocklevels"); i++)
        {
            levelunlock.transform.GetChild(i).gameObject.GetComponent<Button>().interactable = true;
        }

        // Home in the level scene sets isloading and Next sets isnext; each flag is cleared here
        // once used, so a later menu load opens normally.
        if (PlayerPrefs.GetInt("isloading") == 1)
        {
            print("hellp");
            MainmenuPanels[0].SetActive(false);
            MainmenuPanels[4].SetActive(true);
            AdsManager.Instance.ShowInterstitial();
            PlayerPrefs.SetInt("isloading", 0);
            Invoke("mainmenu", 5);
        }
        else if (PlayerPrefs.GetInt("isnext")==1)
        {
            MainmenuPanels[2].SetActive(true);
            PlayerPrefs.SetInt("isnext", 0);
        }
        else
        {
            Invoke("mainmenu", 0);
        }
    }
    void mainmenu()
    {
        MainmenuPanels[4].SetActive(false);
        MainmenuPanels[0].SetActive(true);
    }
    void Update()
    {
       
        // Same mapping as in GameManager: 1 unmutes, 2 mutes, anything else leaves the source
        // alone.
        switch (PlayerPrefs.GetInt("Musiconff"))
        {
            case 1:
                mainmenuaudio.mute = false;
                break;
            case 2:
                mainmenuaudio.mute = true;
                break;
        }
        winscore.text = PlayerPrefs.GetInt("Winscore").ToString();
        // Rebuilt every frame from the counter: gun 0 has only its use button, while guns 1 and 2
        // show a price and buy button until their buybtn1 or buybtn2 key is 1.
        switch (nextprevbtncounter)
        {
            case 0:
                carselect[0].SetActive(true);
                carselect[1].SetActive(false);
                carselect[2].SetActive(false);
                priceimage[0].SetActive(false);
                priceimage[1].SetActive(false);
                buyusebtn0[0].SetActive(true);
                buyusebtn1[0].SetActive(false);
                buyusebtn1[1].SetActive(false);
                buyuse2[0].SetActive(false);
                buyuse2[1].SetActive(false);

                break;
            case 1:
                carselect[0].SetActive(false);
                carselect[1].SetActive(true);
                carselect[2].SetActive(false);
                priceimage[0].SetActive(true);
                priceimage[1].SetActive(false);
                buyusebtn0[0].SetActive(false);
                buyusebtn1[0].SetActive(true);
                if (PlayerPrefs.GetInt("buybtn1") == 1)
                {
                    priceimage[0].SetActive(false);
                    buyusebtn1[1].SetActive(false);
                }
                else
                {
                    buyusebtn1[1].SetActive(true);
                }
                buyuse2[0].SetActive(false);
                buyuse2[1].SetActive(false);
                break;
            case 2:
                carselect[0].SetActive(false);
                carselect[1].SetActive(false);
                carselect[2].SetActive(true);
                priceimage[0].SetActive(false);
                priceimage[1].SetActive(true);
                buyusebtn0[0].SetActive(false);
                buyusebtn1[0].SetActive(false);
                buyusebtn1[1].SetActive(false);
                buyuse2[0].SetActive(true);
                if (PlayerPrefs.GetInt("buybtn2") == 1)
                {
                    priceimage[1].SetActive(false);
                    buyuse2[1].SetActive(false);
                }
                else
                {
                    buyuse2[1].SetActive(true);
                }
                break;
        }
    }
    public void MainMenubtn( string btn)
    {
        switch (btn)
        {
            // Panel indices used here: 0 main, 1 gun choice, 2 level select, 3 quit, 4 loading, 5
            // sound settings.
            case "Play":
                MainmenuPanels[0].SetActive(false);
                MainmenuPanels[1].SetActive(true);
                break;
            // Sound buttons only swap their icons and store nothing; music choices are saved in
            // Musiconff for both scenes to read.
            case "SoundOn":
                soundonoff[1].SetActive(true);
                soundonoff[0].SetActive(false);
                break;
            case "SoundOff":
                soundonoff[0].SetActive(true);
                soundonoff[1].SetActive(false);
                break;
            case "MusicOn":
                musiconoff[0].SetActive(false);
                musiconoff[1].SetActive(true);
                PlayerPrefs.SetInt("Musiconff", 1);
                break;
            case "MusicOff":
                musiconoff[0].SetActive(true);
                musiconoff[1].SetActive(false);
                PlayerPrefs.SetInt("Musiconff", 2);
                break;
            case "SoundSetting":
                MainmenuPanels[0].SetActive(false);
                MainmenuPanels[5].SetActive(true);
                break;
            case "QuitSetting":
                MainmenuPanels[0].SetActive(false);
                MainmenuPanels[3].SetActive(true);
                if (adsonce)
                {
                    AdsManager.Instance.Level_Exit_CB_Unity_Admob();
                    adsonce = false;
                }
                break;
            case "Cross":
                MainmenuPanels[0].SetActive(true);
                MainmenuPanels[3].SetActive(false);
                adsonce = true;
                break;
            case "Tick":
                // Kills the process outright rather than returning to the menu.
                Process.GetCurrentProcess().Kill();
                break;
            case "RateUs":
                 Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.safarianimalhunter");
    
                break;
            case "MoreGames":

                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    
                break;
            case "Privcypolicy":
 

                Application.OpenURL("https://studio.example/");
                break;
            case "Rewarded":
                AdsManager.Instance.ShowUnityRewardedAdd();
                break;
            case "Next":
                // Clamped to 0 to 2, matching the three carousel cases in Update.
                if (nextprevbtncounter < 2)
                {
                    nextprevbtncounter += 1;
                }
                break;
            case "Prev":
                if (nextprevbtncounter > 0)
                {
                    nextprevbtncounter -= 1;
                }
                break;
            // Returns to the main panel, also closing the sound settings panel if open, and shows
            // an interstitial.
            case "Backtruckselect":
                MainmenuPanels[0].SetActive(true);
                MainmenuPanels[1].SetActive(false);
                MainmenuPanels[5].SetActive(false);
                AdsManager.Instance.ShowInterstitial();
                break;
            case "BackLevelselect":
                MainmenuPanels[1].SetActive(true);
                MainmenuPanels[2].SetActive(false);
                break;
            // Saves the carousel index in Usecar for GameManager.Start to pick the gun models,
            // then opens the level-select panel.
            case "UseCar":
                switch (nextprevbtncounter)
                {
                    case 0:
                        PlayerPrefs.SetInt("Usecar", 0);
                        usecarnextpanel();
                        break;
                    case 1:
                        PlayerPrefs.SetInt("Usecar", 1);
                        usecarnextpanel();
                        break;
                    case 2:
                        PlayerPrefs.SetInt("Usecar", 2);
                        usecarnextpanel();
                        break;
                }
                break;
            // Costs 1000 score for gun 1 and 2000 for gun 2; with Winscore 1300, buying gun 1
            // leaves 300 and sets buybtn1. Too low a score only logs, and gun 0 has no case.
            case "Buy":
                switch (nextprevbtncounter)
                {
                    case 1:
                        if (PlayerPrefs.GetInt("Winscore") >= 1000)
                        {
                            PlayerPrefs.SetInt("Winscore", PlayerPrefs.GetInt("Winscore") - 1000);
                            PlayerPrefs.SetInt("buybtn1", 1);
                        }
                        else
                        {
                            print("Paisekamhaom");
                        }
                        break;
                    case 2:
                        if (PlayerPrefs.GetInt("Winscore") >= 2000)
                        {
                            PlayerPrefs.SetInt("Winscore", PlayerPrefs.GetInt("Winscore") - 2000); 
                            PlayerPrefs.SetInt("buybtn2", 1);
                        }
                        else
                        {
                            print("Paisekamhaom");
                        }
                        break;
                }
                break;


        }
    }
    /// <summary>
    /// Called by a level button with its number; the loading panel stays up for two seconds before
    /// waitinstr loads scene 2, where GameManager reads the stored number.
    /// </summary>
    public void levelselection(int levelnumber)
    {

        levelselectionnumber = levelnumber;
        MainmenuPanels[2].SetActive(false); 
        AdsManager.Instance.ShowInterstitial();
        MainmenuPanels[4].SetActive(true);
        Invoke("waitinstr", 2);
    }
    public void usecarnextpanel()
    {
        MainmenuPanels[1].SetActive(false);
        MainmenuPanels[2].SetActive(true);
    }
    void waitinstr()
    {
        SceneManager.LoadScene(2);
    }
}
