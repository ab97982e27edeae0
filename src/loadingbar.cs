/*
 * Shows a loading panel for loadingtime seconds, then fills the bar image and loads the next scene
 * in build order once it is full.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class loadingbar : MonoBehaviour {
    [SerializeField]
    private float loadingtime = 6f;
    public GameObject loadingbarsam;
    public GameObject loadindpanel;
    bool once;
    // Use this for initialization
    void Awake () {
        once = false;
        Time.timeScale = 1;
        Invoke("ShowNextLevel", loadingtime);
    }
	
	// Update is called once per frame
	void Update () {
        if (once == true)
        {
            // At 0.1 per second, an empty bar takes about ten seconds to fill.
            loadingbarsam.transform.GetChild(1).gameObject.GetComponent<Image>().fillAmount += 0.1f * Time.deltaTime;
        }
        // Image clamps fillAmount to 1, so this exact comparison holds once the bar is full.
        if (loadingbarsam.transform.GetChild(1).gameObject.GetComponent<Image>().fillAmount == 1)
        {
            once = false;
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }
    void ShowNextLevel()
    {
        loadindpanel.SetActive(false);
        loadingbarsam.SetActive(true);
        once = true;
    }
}
