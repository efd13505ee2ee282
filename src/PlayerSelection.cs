/*
 * Drives a three-character selection and purchase screen whose state lives in PlayerPrefs:
 * TotalCoins holds the coin balance, and each slot N has the flags BuyN and IfBuyN. Start and
 * Update copy the balance into abc and the coin label. The next and previous handlers move between
 * slots, playing an animation clip and toggling which model, lock, buy button and select button
 * are visible according to those flags. The BuyPlayer methods subtract a fixed price when abc
 * covers it, set both flags and show a success or sorry panel, while the select methods set only
 * BuyN.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PlayerSelection: MonoBehaviour{



    /// <summary>
    /// Runs once when the screen opens and shows the state of slot 1. PlayerPrefs keys that were
    /// never written read as 0, so on a fresh install both volumes are 0 and slot 1 shows its buy
    /// button and lock.
    /// </summary>
    void Start()
    {

        // Resets timeScale to 1 so that animations and time-based updates on this screen run at
        // normal speed even if an earlier scene left the time scale changed.
        Time.timeScale = 1;
        
		Gamesource.volume = PlayerPrefs.GetFloat ("MusicVolume");
		SoundAudioSource.volume = PlayerPrefs.GetFloat ("SoundVolume");
      
       

        if (PlayerPrefs.GetInt("Buy1")==1)
        {
            SelectButton[0].gameObject.SetActive(true);
        }
        else
        {
            BuyP1.gameObject.SetActive(true);
            Lock1.gameObject.SetActive(true);
        }
        MenuManagerScript = FindObjectOfType<MenuManager>();
        a = 0;
        PlayerTextureScript = FindObjectOfType<PlayerTexture>();
        Backb.gameObject.SetActive(true);
        // abc caches the coin balance, and the BuyPlayer methods compare their prices against this
        // cached value rather than reading PlayerPrefs again.
        abc = PlayerPrefs.GetInt("TotalCoins");
        GetComponent<Animator>();
        TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
    }

    /// <summary>
    /// Runs every frame. The video button follows ad availability, and the coin label and abc pick
    /// up any balance saved by a purchase or reward within one frame.
    /// </summary>
    void Update()
    {
        if (Advertisement.IsReady())
        {
            VideoButton.GetComponent<Button>().interactable=true;
        }
        else
        {
            VideoButton.GetComponent<Button>().interactable = false;
        }



        abc = PlayerPrefs.GetInt("TotalCoins");
        TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
    }
    /// <summary>
    /// This legacy Animation component needs the clips p1,p2, p2,p3, p2top1 and p3top2, which the
    /// navigation handlers play by name.
    /// </summary>
    public Animation animation;
    int a;
	int abc;

    /// <summary>
    /// ButtonN and ButtonP need at least two entries each, and SelectButton and player need at
    /// least three, because every handler indexes them directly.
    /// </summary>
    public Button[] ButtonN, ButtonP;
    public Text TotalCoinsText;

    public Button BuyP1, BuyP2, BuyP3;
    public GameObject SuccessPanel, SorryPanel;
    public GameObject Lock1, Lock2, Lock3;
    public Button Backb;
    string Pnl;

    public Button[] SelectButton;

    private PlayerTexture PlayerTextureScript;

    public GameObject[] player;
    private MenuManager MenuManagerScript;
    public GameObject VideoButton;
    public AudioSource Gamesource;
	public AudioSource SoundAudioSource;

	public AudioClip ButtonSound;




    /// <summary>
    /// Moves from slot 1 to slot 2. It shows ButtonN[1] and ButtonP[0], the same pair previous2
    /// shows when returning to slot 2, then sets up slot 2's visuals from its flags.
    /// </summary>
    public void Next1()
    {
        animation.Play("p1,p2");
		SoundAudioSource.PlayOneShot (ButtonSound);
        ButtonN[1].gameObject.SetActive(true);
        ButtonN[0].gameObject.SetActive(false);
        ButtonP[0].gameObject.SetActive(true);
        ButtonP[1].gameObject.SetActive(false);
       

        if (PlayerPrefs.GetInt("IfBuy2",0) == 0)
        {
            BuyP1.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(true);
            BuyP3.gameObject.SetActive(false);
            Lock1.gameObject.SetActive(false);
            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(true);
            player[2].gameObject.SetActive(false);
            Lock2.gameObject.SetActive(true);
            Lock3.gameObject.SetActive(false);
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);
        }
        // This check runs after the IfBuy2 branch so that an owned slot wins. If Buy2 is 1, the
        // select button replaces the buy button and lock even when IfBuy2 is still 0, as happens
        // after select2.
        if (PlayerPrefs.GetInt("Buy2")==1)
        {
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(true);
            SelectButton[2].gameObject.SetActive(false);

            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(true);
            player[2].gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(false);
            BuyP1.gameObject.SetActive(false);
            Lock1.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves from slot 2 to slot 3. Of the navigation buttons only ButtonP[1] stays visible,
    /// because slot 3 is the last slot.
    /// </summary>
    public void Next2()
    {
        animation.Play("p2,p3");
		SoundAudioSource.PlayOneShot (ButtonSound);
        ButtonN[1].gameObject.SetActive(false);
        ButtonN[0].gameObject.SetActive(false);
        ButtonP[0].gameObject.SetActive(false);
        ButtonP[1].gameObject.SetActive(true);
        player[0].gameObject.SetActive(true);
        player[1].gameObject.SetActive(false);
        player[2].gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("IfBuy3", 0) == 0)
        {
            BuyP1.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(true);
            Lock1.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(true);
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);
            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(false);
            player[2].gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Buy3")==1)
        {
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(true);
            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(false);
            player[2].gameObject.SetActive(true);
            BuyP3.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Returns to slot 1 with only ButtonN[0] visible. Unlike Next1 and Next2, its owned branch
    /// hides every buy button and lock.
    /// </summary>
    public void previous1()
    {
        animation.Play("p2top1");
		SoundAudioSource.PlayOneShot (ButtonSound);
        ButtonN[1].gameObject.SetActive(false);
        ButtonN[0].gameObject.SetActive(true);
        ButtonP[0].gameObject.SetActive(false);
        ButtonP[1].gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("IfBuy1", 0) == 0)

        {
            BuyP1.gameObject.SetActive(true);
            BuyP2.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(false);
            Lock1.gameObject.SetActive(true);
            Lock2.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(false);
            player[0].gameObject.SetActive(true);
            player[1].gameObject.SetActive(false);
            player[2].gameObject.SetActive(false);
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);            
        }

        if (PlayerPrefs.GetInt("Buy1")==1)
        {
            SelectButton[0].gameObject.SetActive(true);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);
            player[0].gameObject.SetActive(true);
            player[1].gameObject.SetActive(false);
            player[2].gameObject.SetActive(false);
            BuyP1.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(false);
            Lock1.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns from slot 3 to slot 2 and mirrors Next1, except that its owned branch also hides
    /// BuyP3 and Lock3, which are left over from slot 3.
    /// </summary>
    public void previous2()
    {
        animation.Play("p3top2");
		SoundAudioSource.PlayOneShot (ButtonSound);
        player[0].gameObject.SetActive(false);
        player[1].gameObject.SetActive(true);
        player[2].gameObject.SetActive(false);
        ButtonN[1].gameObject.SetActive(true);
        ButtonN[0].gameObject.SetActive(false);
        ButtonP[0].gameObject.SetActive(true);
        ButtonP[1].gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("IfBuy2", 0) == 0)
        {
            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(true);
            player[2].gameObject.SetActive(false);
            BuyP1.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(true);
            BuyP3.gameObject.SetActive(false);
            Lock1.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(true);
            Lock3.gameObject.SetActive(false);
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Buy2")==1)
        {
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(true);
            SelectButton[2].gameObject.SetActive(false);
            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(true);
            player[2].gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(false);
            BuyP1.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(false);
            Lock1.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(false);
        }
    }




    /// <summary>
    /// Loads the scene at build index 1 and clears GamePlay.NextButtonClicked. That field is
    /// static, so its value survives the scene change.
    /// </summary>
    public void Back()
    {
        Application.LoadLevel(1);
		SoundAudioSource.PlayOneShot (ButtonSound);
        GamePlay.NextButtonClicked = false;
    }




    /// <summary>
    /// The price is 500. With abc at 650, the stored TotalCoins drops to 150 and Buy1 and IfBuy1
    /// become 1. With abc at 499, only SorryPanel appears and nothing is saved. Both outcomes hide
    /// Backb while the panel is open.
    /// </summary>
    public void BuyPlayer1()
    {
		SoundAudioSource.PlayOneShot (ButtonSound);

        if (abc >= 500)
        {

            // The new balance is computed from the stored TotalCoins, not from abc; abc and the
            // label catch up on the next Update.
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            SuccessPanel.gameObject.SetActive(true);
            Backb.gameObject.SetActive(false);
            Lock1.gameObject.SetActive(false);
            BuyP1.gameObject.SetActive(false);
            PlayerPrefs.SetInt("Buy1", 1);
            PlayerPrefs.SetInt("IfBuy1", 1);
            if (PlayerPrefs.GetInt("Buy1")==1 )
            {
				SoundAudioSource.PlayOneShot (ButtonSound);

                SelectButton[0].gameObject.SetActive(true);
                player[0].gameObject.SetActive(true);
                player[1].gameObject.SetActive(false);
                player[2].gameObject.SetActive(false);
            }
			

        }
        else
        {
            SorryPanel.gameObject.SetActive(true);
            Backb.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Follows the same flow as BuyPlayer1 at a price of 1000, unlocking slot 2 and showing
    /// player[1].
    /// </summary>
    public void BuyPlayer2()
    {
		SoundAudioSource.PlayOneShot (ButtonSound);
        if (abc >= 1000)
        {

            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
            SuccessPanel.gameObject.SetActive(true);
            Backb.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(false);

            PlayerPrefs.SetInt("Buy2", 1);
            PlayerPrefs.SetInt("IfBuy2", 1);

            if (PlayerPrefs.GetInt("Buy2")==1)
            {
                SelectButton[1].gameObject.SetActive(true);
                player[0].gameObject.SetActive(false);
                player[1].gameObject.SetActive(true);
                player[2].gameObject.SetActive(false);
            }


        }
        else
        {
            SorryPanel.gameObject.SetActive(true);
            Backb.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Follows the same flow at a price of 2000 for slot 3. With abc exactly 2000 the check passes
    /// and the balance becomes 0.
    /// </summary>
    public void BuyPlayer3()
    {

		SoundAudioSource.PlayOneShot (ButtonSound);
        if (abc >= 2000)
        {

            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 2000);
            SuccessPanel.gameObject.SetActive(true);
            Backb.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(false);

            PlayerPrefs.SetInt("Buy3", 1);
            PlayerPrefs.SetInt("IfBuy3", 1);

            if (PlayerPrefs.GetInt("Buy3")==1)
            {
                SelectButton[2].gameObject.SetActive(true);
                player[0].gameObject.SetActive(false);
                player[1].gameObject.SetActive(false);
                player[2].gameObject.SetActive(true);
            }

         

        }
        else
        {
            SorryPanel.gameObject.SetActive(true);
            Backb.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets Buy1 without checking or deducting coins, so Start and previous1 show the slot 1 select
    /// button from then on. IfBuy1 is left unchanged.
    /// </summary>
    public void select1()
    {

		SoundAudioSource.PlayOneShot (ButtonSound);
        PlayerPrefs.SetInt("Buy1",1);
    }
    /// <summary>
    /// Same as select1 for Buy2, which Next1 and previous2 read.
    /// </summary>
    public void select2()
    {

		SoundAudioSource.PlayOneShot (ButtonSound);
        PlayerPrefs.SetInt("Buy2", 1);
    }
    /// <summary>
    /// Same as select1 for Buy3, which Next2 reads.
    /// </summary>
    public void select3()
    {

		SoundAudioSource.PlayOneShot (ButtonSound);
        PlayerPrefs.SetInt("Buy3", 1);
    }
    //ads
    public void WatchVideo()
	{
		// VideoButton is interactable only while Update finds Advertisement.IsReady true, so this
		// normally runs when an ad is available.
		SoundAudioSource.PlayOneShot (ButtonSound);
        AdsManager.Instance.UnityRewardedvideo();
        MenuManager.coinsBool = true;
    }

    /// <summary>
    /// Shows an AdMob interstitial through AdsManager and, unlike the other handlers, plays no
    /// button sound.
    /// </summary>
    public void AdmobInt()
    {
        AdsManager.Instance.ShowAdmobInterstitial();
    }
}
