/*
 * Fetches a rewarded ad when the object wakes, then polls each frame on unscaled time until the ad
 * is ready or a timeout passes. A display listener registered in Start pauses the game and mutes
 * audio while the ad shows, and on hide restores the earlier pause state and adds 500 to the
 * score. Both the ready and timeout paths end the button's loading state and destroy this object.
 */
using UnityEngine;
public class GBNHZshowReward : MonoBehaviour {
    public GameObject btn;
    public int rewardType;
    bool isPause;
    float t;
    bool showOnEnable = true;
    float loadtime = 3.5f;
    float updatetime = 10000f;
    void Awake()
    {
        loadtime = 3.5f;
        updatetime = 10000f;

        ShowReward();
    }
	// Use this for initialization
	void Start () {
        Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string tag) {
            if (adState.Equals("show")) {
                //pause
                PauseOn();
            }
            if (adState.Equals("hide"))
            {
                PauseOff();
                //get reward
                GameController.Instance.scores += 500;
                GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventKeyVal("500 Gold Earned", "500 Gold Earned");
            }
            if (adState.Equals("click")) { }
            if (adState.Equals("failed")) { }
            if (adState.Equals("available")) { }
            if (adState.Equals("fetch_failed")) { }
            if (adState.Equals("audio_starting")) { }
            if (adState.Equals("audio_finished")) { }
            
        };
        Heyzap.HZIncentivizedAd.SetDisplayListener(listener);
	}
   
    /// <summary>
    /// isPause records that the game was already paused before the ad, so PauseOff puts timeScale
    /// back to 0 instead of leaving it at 1.
    /// </summary>
    void PauseOn()
    {
        if (Time.timeScale == 0)
        {
            isPause = true;
        }
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }
    void PauseOff()
    {
        Time.timeScale = 1;
        if (isPause)
        {
            Time.timeScale = 0;
            isPause = false;
        }
        AudioListener.volume = 1;
    }

    public void ShowReward()
    {
        t = loadtime;//loading

        Heyzap.HZIncentivizedAd.Fetch();
    }

    // Update is called once per frame
    void Update () {
        // Unscaled time keeps the countdown running while timeScale is 0; with loadtime 3.5,
        // availability checks begin after 1.5 seconds and the timeout fires after 3.5.
        t -= Time.unscaledDeltaTime;
        if (t < 2f)
        {
            if (t < 0f)
            {
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(gameObject);
            }
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                t = updatetime;


                Heyzap.HZIncentivizedAd.Show();
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(gameObject);
            }
        }
    }
}
