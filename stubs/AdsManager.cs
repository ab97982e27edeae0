// Stand-in for the ad services: each call writes a line naming the ad it stands for. No ad is shown, no reward given.
using UnityEngine;
public class AdsManager
{
    public static AdsManager Instance = new AdsManager();
    public void ShowInterstitial() => Debug.Log("ad: interstitial");
    public void ShowUnityRewardedAdd() => Debug.Log("ad: rewarded");
    public void Level_Exit_CB_Unity_Admob() => Debug.Log("ad: exit");
    public void Level_Fail_CB_Unity_Admob() => Debug.Log("ad: level fail");
    public void Level_Clear_CB_Unity_Admob() => Debug.Log("ad: level clear");
    public void Main_Menu_Admob_Unity_CB() => Debug.Log("ad: main menu");
    public void Level_Pause_Unity_CB_Admob() => Debug.Log("ad: pause");
    public void Level_Selection_Admob_Unity_CB() => Debug.Log("ad: level selection");
}
