/*
 * Runs the spin-wheel screen. It spends a spin token to spin the wheel, picks a prize from the
 * stopping angle, then animates and saves the reward. Tokens come from buying them with diamonds
 * or from a rewarded video, which is gated by a timer. Both sources start a spin automatically
 * after 0.5 s. Awake loads the player data from GameController and wires the buttons. Update
 * drives the rotation and the video countdown. The coroutines sequence the prize panel and the
 * item peek through the shared amountFrom, amountTo and itemType fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DoozyUI;
using EasyMobile;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SpinWheelManager : MonoBehaviour
{
    /// <summary>
    /// Replaced in Awake by GameController's playerDets; all later reads and saves use that object.
    /// </summary>
    private PlayerSaveScript _pl = new PlayerSaveScript();
    public int TurnCost = 1;

    #region Singleton
    public static SpinWheelManager instance;
    #endregion

    private bool _isStarted;

    //
    // The sector angles. Just ancillary values to random some turns of the roulette.
    //
    private float[] _sectorsAngles;

    //
    // The Final angle. Object will "await" when it turns to this angle
    //
    private float _finalAngle;

    //
    // The start angle. This is our current angle. Usually it's 0,
    // but if Roulette turns at least second time, then its Start angle will be Final angle of previous turn
    //
    private float _startAngle;

    //
    // Current lerping time. We use it to show turning animation slow in slow out (It's like ticks getting slow).
    //
    private float _currentLerpRotationTime;

    //
    // The button to start roulette
    //
    public Button TurnButton;
    public Button BuyButton;
    public Button VideoButton;
    public GameObject VideoActive;
    public GameObject VideoInActive;
    public TMP_Text TimerText;
    public Button ShopButton;

    //
    // Prefab of an award tooltip (in Diablo' loot this tooltip is shown if roulette stopped pointing its needle)
    //
    public GameObject PrizeObject;

    //
    // This is a roulette itself
    //
    public GameObject Circle;



    //Value dispaly
    public Text CoinsDeltaText;
    public int CurrentDiamondAmount;
    public int PreviousDiamondAmount;
    public int CurrentSpinCoinAmount;
    public int PreviousSpinCoinAmount;
    public Text SpinCoinAmountText;
    public int SpinTokenCost;
    public GameObject ItemPeek;
    public TMP_Text AmountText;
    public GameObject ItemPlusText;
    public GameObject ItemMinusText;
    public GameObject DiamondImage;
    public GameObject BoostImage;
    public GameObject PotionImage;


    //Prize display
    public GameObject PrizeDisplayBackPanel;
    public GameObject[] AnglePrizeDisplay;
    Animator SpinWheelAnim;


    //Video
    private ulong lastTimeVideoUsed;
    /// <summary>
    /// Compared against elapsed milliseconds in TimerCountDisplay, so it is a wait in milliseconds.
    /// </summary>
    public float videoWaitTime;
    private bool isVideoReady = false;

    /// <summary>
    /// Start and end values of the last change, read by ShowItemPlusMinus, UpdateDiamondAmount and
    /// ShowItemPeek.
    /// </summary>
    int amountFrom = 0;
    int amountTo = 0;
    /// <summary>
    /// 0 is a spin token, 1 diamonds, 2 boosts, 3 phoenix ash; set by Rewards.
    /// </summary>
    int itemType = 0;
    bool showPlus = false,showMinus = false;

    /// <summary>
    /// Persisted count of how many times this screen has been opened.
    /// </summary>
    int spinOpenedNo = 0;
    private void Awake()
    {
        
        // Only the first instance is kept; a later one still runs Awake but does not replace it.
        if(instance == null)
        {
            instance = this;
        }
        
        showPlus = false;
        showMinus = false;
        

        PrizeDisplayBackPanel.SetActive(false);

        // GameController.instance must already exist when Awake runs.
        _pl = GameController.instance.playerDets;

        lastTimeVideoUsed = _pl.SpinVideoLastUsed;

        videoWaitTime = GameController.instance.gamePlayDefaultObject.spinWatchVideoWaitTime;

        SpinWheelAnim = PrizeObject.GetComponent<Animator>();
        SpinWheelAnim.SetBool("FinalPrize", false);

        CurrentDiamondAmount = _pl.DiamondCount;
        PreviousDiamondAmount = CurrentDiamondAmount;
        CurrentSpinCoinAmount = _pl.SpinToken;
        PreviousSpinCoinAmount = CurrentSpinCoinAmount;
        SpinCoinAmountText.text = CurrentSpinCoinAmount.ToString();
        AmountText.text = CurrentDiamondAmount.ToString();

        TurnButton.onClick.RemoveAllListeners();
        TurnButton.onClick.AddListener(() => { StartWheel(); });
        BuyButton.onClick.RemoveAllListeners();
        BuyButton.onClick.AddListener(() => { BuyToken(); });

        ShopButton.onClick.RemoveAllListeners();
        ShopButton.onClick.AddListener(() => { ShopMenu(); });


        // On first use the timer starts now, so the first video unlocks only after one full wait.
        if (lastTimeVideoUsed == 0)
        {
            isVideoReady = false;
            lastTimeVideoUsed = (ulong)DateTime.Now.Ticks;

            VideoInActive.SetActive(true);
            VideoActive.SetActive(false);

            _pl.SpinVideoLastUsed = lastTimeVideoUsed;
            GameController.instance.SavePlayerDets(_pl);
        }
        else
        {
            TimerCountDisplay();
        }
    }

    private void Start()
    {
        AdsManager.instance.SmartBannerDestroy();

        for (int i = 0; i < AnglePrizeDisplay.Length; i++)
        {
            AnglePrizeDisplay[i].SetActive(false);
        }

        // For example, a stored 3 becomes 4, and because 4 is even an interstitial is shown.
        if (PlayerPrefs.HasKey("SpinOpened"))
        {
            spinOpenedNo = PlayerPrefs.GetInt("SpinOpened");
            spinOpenedNo++;
            PlayerPrefs.SetInt("SpinOpened", spinOpenedNo);
        }
        else
        {
            PlayerPrefs.SetInt("SpinOpened", 1);
        }

        spinOpenedNo = PlayerPrefs.GetInt("SpinOpened");
        // Shows an interstitial on every second opening: the 2nd, 4th and so on.
        if (spinOpenedNo % 2 == 0)
        {
            AdsManager.instance.ShowInterstitialAd("");
        }
    }
    public void StartWheel()
    {
        // Ignored while the wheel is turning or when the player has fewer than TurnCost tokens, so
        // a delayed call from BuyToken or the video path may do nothing.
        if (!_isStarted && CurrentSpinCoinAmount >= TurnCost)
        {
            SpinWheelAnim.SetBool("FinalPrize", false);
            GooglePlayLnA.instance.SpinUsed();
            TurnWheel();

            GameAudioManager.instance.PlaySound("SpinWheel");

            // Deducts and saves the cost at spin start, not when the prize is given.
            PreviousSpinCoinAmount = CurrentSpinCoinAmount;
            CurrentSpinCoinAmount -= TurnCost;
            SpinCoinAmountText.text = CurrentSpinCoinAmount.ToString();
            _pl.SpinToken = CurrentSpinCoinAmount;

            GameController.instance.SavePlayerDets(_pl);
        }
    }

    public void BuyToken()
    {
        // Converts SpinTokenCost diamonds into one token and then auto-spins.
        if(CurrentDiamondAmount >= SpinTokenCost)
        {
            MenuAudioManager.instance.PlaySound("buyitem");
            amountFrom = CurrentDiamondAmount;
            CurrentDiamondAmount -= SpinTokenCost;
            amountTo = CurrentDiamondAmount;
            
            //update diamond amount
            showMinus = true;
            showPlus = false;


            // With showMinus set, this shows "-" and the cost; for example, going from 500 to 400
            // diamonds shows "-100".
            ShowItemPlusMinus();
            
            //Add Token

            CurrentSpinCoinAmount++;  
            
            SpinCoinAmountText.text = CurrentSpinCoinAmount.ToString();

            _pl.SpinToken = CurrentSpinCoinAmount;
            _pl.DiamondCount = CurrentDiamondAmount;

            GameController.instance.SavePlayerDets(_pl);

            StartCoroutine(StartWheelDelay());
        }
        else
        {
            // Not enough diamonds: flags the shortage on GameController and moves to the Shop
            // scene.
            MenuAudioManager.instance.PlaySound("buttonerror");
            GameController.instance.noDiamondsLevel = true;
            SceneFader.instance.FadeIn("Shop");
        }
    }

    public void WatchVideo()
    {
        AdsManager.instance.ShowVideoAd("Spin");
        // Restarts the countdown at once, whatever the ad result.
        isVideoReady = false;
        
        lastTimeVideoUsed = (ulong)DateTime.Now.Ticks;

        VideoInActive.SetActive(true);
        VideoActive.SetActive(false);

        _pl.SpinVideoLastUsed = lastTimeVideoUsed;
        GameController.instance.SavePlayerDets(_pl);

        // The listener is added again only when TimerCountDisplay finds the wait has passed.
        VideoButton.onClick.RemoveAllListeners();
    }

    public void WatchVidoSuccess()
    {
        // The token count is saved only when StartWheel actually spins.
        CurrentSpinCoinAmount++;
        SpinCoinAmountText.text = CurrentSpinCoinAmount.ToString();
        
        _pl.SpinToken = CurrentSpinCoinAmount;
        
        StartCoroutine(StartWheelDelay());
    }
 
    IEnumerator StartWheelDelay()
    {
        yield return new WaitForSeconds(0.5f);
        StartWheel();
    }

    public void WatchVidoNoSuccess()
    {
        Debug.Log("Watch Video No Success");
    }

    public void PlayInActiveSound()
    {
        isVideoReady = false;
    }

    public void ShopMenu()
    {
        AdsManager.instance.DestroyBannerAd();
        SceneFader.instance.FadeIn("Shop");
    }

    private void Update()
    {
        // While the video is locked, the countdown label is refreshed every frame.
        if (!isVideoReady)
            TimerCountDisplay();

        // Keeps the turn button in step with the same conditions that StartWheel checks.
        if(_isStarted || CurrentSpinCoinAmount< TurnCost)
        {
            TurnButton.gameObject.GetComponent<UIButton>().Interactable = false;
        }
        else
        {
            TurnButton.gameObject.GetComponent<UIButton>().Interactable = true;
        }
        
       

        // Everything below animates the wheel, so it only runs while a spin is active.
        if (!_isStarted)
            return;

        // A spin lasts 9 seconds of frame time.
        var maxLerpRotationTime = 9f;

        // Update the lerping time
        _currentLerpRotationTime += Time.deltaTime;
        // When time runs out, the spin ends in this frame, and the lerp below still runs with t =
        // 1, so the wheel lands exactly on _finalAngle.
        if (_currentLerpRotationTime > maxLerpRotationTime || Circle.transform.eulerAngles.z == _finalAngle)
        {
            _currentLerpRotationTime = maxLerpRotationTime;
            _isStarted = false;
            // For example, a final angle of 14490 leaves 90, which is both the prize key and the
            // start angle of the next spin.
            _startAngle = _finalAngle % 360;          

            SpinWheelAnim.SetBool("FinalPrize", true);

            GiveAwardByAngle();

        }

        //Lerping of angle
        var t = _currentLerpRotationTime / maxLerpRotationTime;
        // Smootherstep 6t^5 - 15t^4 + 10t^3: it starts and ends with zero speed and gives 0.5 at t
        // = 0.5.
        t = t * t * t * (t * (6f * t - 15f) + 10f);
        var angle = Mathf.Lerp(_startAngle, _finalAngle, t);

        //Rotating of object
        Circle.transform.eulerAngles = new Vector3(0, 0, angle);
    }

    public void TimerCountDisplay()
    {
        // Elapsed ticks since the last video, converted to milliseconds on the next line.
        ulong diff = ((ulong)DateTime.Now.Ticks - lastTimeVideoUsed);
        ulong msPassed = diff / TimeSpan.TicksPerMillisecond;
        // For example, a wait of 600000 ms with 120000 ms passed gives 480 s, shown as "08:00".
        float secondsLeft = (videoWaitTime - msPassed) / 1000;

        // Removes whole hours so the label shows only minutes and seconds.
        secondsLeft -= ((int)secondsLeft / 3600) * 3600;
        //--Minutes
        string minutes = ((int)secondsLeft / 60).ToString("00");
        //--Seconds
        string seconds = ((int)secondsLeft % 60).ToString("00");



        // A negative value means the wait has passed; the video button is then enabled and
        // rebound.
        if (secondsLeft < 0)
        {
            isVideoReady = true;
            TimerText.text = "00:00";

            VideoActive.SetActive(true);
            VideoInActive.SetActive(false);
            VideoButton.onClick.RemoveAllListeners();
            VideoButton.onClick.AddListener(() => { WatchVideo(); });
            VideoButton.interactable = true;
        }
        else
        {
            TimerText.text = minutes + ":" + seconds;
        }

    }



    public void TurnWheel()
    {
        _currentLerpRotationTime = 0f;
        // Eight equal sectors; Random.Range with ints excludes the upper bound, so each index 0 to
        // 7 is equally likely.
        _sectorsAngles = new float[] {45, 90, 135, 180, 225, 270, 315, 360};

        // 40 full turns plus the sector angle; for example, 90 gives 14490 degrees.
        var fullCircles = 40;
        var randomFinalAngle = _sectorsAngles[UnityEngine.Random.Range(0, _sectorsAngles.Length)];

        // Here we set up how many circles +  our final angle will add to Start angle
        _finalAngle = fullCircles * 360 + randomFinalAngle;

        _isStarted = true;
    }

    /// <summary>
    /// Award types match GiveAwardByAngle: 0 is +250 diamonds, 1 is +1 token, 2 is +300, 3 is +5
    /// boosts, 4 is +50, 5 is +500, 6 is +3 phoenix ash, and 7 is +100 diamonds.
    /// </summary>
    private void Rewards(int awardType)
    {
        PlayerSaveScript _pls = GameController.instance.playerDets;
        bool updateToken = false;
        
        amountFrom = 0;
        amountTo = 0;
        itemType = 0;
        // amountFrom and amountTo record the before and after values for the peek and count-up
        // animations; a token award leaves both at 0.
        if (awardType == 0)
        {
            amountFrom = CurrentDiamondAmount;
            CurrentDiamondAmount += 250;
            _pls.DiamondCount = CurrentDiamondAmount;
            itemType = 1;
            amountTo = CurrentDiamondAmount;
            
        }
        else if (awardType == 1)
        {
            // Raises the held and saved token counts together, so a spin or purchase before the
            // panel closes keeps the prize. The shown count follows in ShowPrizeDisplay.
            _pls.SpinToken = ++CurrentSpinCoinAmount;
            updateToken = true;

        }
        else if (awardType == 2)
        {
            
            amountFrom = CurrentDiamondAmount;
            CurrentDiamondAmount += 300;
            _pls.DiamondCount = CurrentDiamondAmount;
            itemType = 1;
            amountTo = CurrentDiamondAmount;

        }
        else if (awardType == 3)
        {
            amountFrom = _pls.BoostNo;
            _pls.BoostNo += 5;
            itemType = 2;
            amountTo = _pls.BoostNo;

        }
        else if (awardType == 4)
        {
            amountFrom = CurrentDiamondAmount;
            CurrentDiamondAmount += 50;
            _pls.DiamondCount = CurrentDiamondAmount;
            itemType = 1;
            amountTo = CurrentDiamondAmount;

        }
        else if (awardType == 5)
        {
            amountFrom = CurrentDiamondAmount;
            CurrentDiamondAmount += 500;
            _pls.DiamondCount = CurrentDiamondAmount;
            itemType = 1;
            amountTo = CurrentDiamondAmount;

        }
        else if (awardType == 6)
        {
            amountFrom = _pls.PhoenixAshNo;
            _pls.PhoenixAshNo += 3;
            itemType = 3;
            amountTo = _pls.PhoenixAshNo;

        }
        else if (awardType == 7)
        {
            amountFrom = CurrentDiamondAmount;
            CurrentDiamondAmount += 100;
            _pls.DiamondCount = CurrentDiamondAmount;
            itemType = 1;
            amountTo = CurrentDiamondAmount;

        }
       
         // Each prize is saved before any display starts.
         GameController.instance.SavePlayerDets(_pls);

        StartCoroutine(ShowPrizeDisplay(awardType, updateToken));
    }

    IEnumerator HideCoinsDelta()
    {
        yield return new WaitForSeconds(1f);
        CoinsDeltaText.gameObject.SetActive(false);
    }
    IEnumerator UpdateDiamondAmount()
    {
        float elapsedTime = 0f;
        while(elapsedTime < 0.5f)
        {
            // Counts the label up over 0.5 s, rounding down; for example, at 0.25 s from 100 to
            // 350 it shows 225.
            AmountText.text = Mathf.Floor(Mathf.Lerp(amountFrom, amountTo, elapsedTime / 0.5f)).ToString();

            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        // The final assignment sets the exact end value, since the loop can stop just short of it.
        PreviousDiamondAmount = CurrentDiamondAmount;
        AmountText.text = amountTo.ToString();
    }

    /// <summary>
    /// id indexes AnglePrizeDisplay directly, so that array needs an entry for each award type from
    /// 0 to 7.
    /// </summary>
    IEnumerator ShowPrizeDisplay(int id, bool updateToken)
    {
        for (int i = 0; i < AnglePrizeDisplay.Length; i++)
        {
            AnglePrizeDisplay[i].SetActive(false);
        }

        ItemPeek.GetComponent<UIElement>().Hide(false);

        yield return new WaitForSeconds(0.6f);

        PrizeDisplayBackPanel.SetActive(true);
        // Appears 0.6 s after the spin ends, stays 3 s, then hides over 0.5 s before the peek.
        AnglePrizeDisplay[id].SetActive(true);
        AnglePrizeDisplay[id].GetComponent<UIElement>().Show(false);


        yield return new WaitForSeconds(3f);

        AnglePrizeDisplay[id].GetComponent<UIElement>().Hide(false);

        yield return new WaitForSeconds(0.5f);

        SpinWheelAnim.SetBool("FinalPrize", false);

        PrizeDisplayBackPanel.SetActive(false);

        // Both branches call ShowItemPeek; only the plus flag differs.
        if (itemType!=0)
        {
            showPlus = true;
            showMinus = false;
            ShowItemPeek();
        }
        else
        {
            showPlus = false;
            showMinus = false;
            ShowItemPeek();
        }

        //update spin token
        if (updateToken)
        {
            // Reads the token count saved in Rewards through _pl, so the label matches the saved
            // value.
            CurrentSpinCoinAmount = _pl.SpinToken;
            PreviousSpinCoinAmount = CurrentSpinCoinAmount;
            SpinCoinAmountText.text = CurrentSpinCoinAmount.ToString();
        }
    }
    /// <summary>
    /// Sets the peek icon from itemType. Boosts and ash briefly show their old count, then after
    /// 4.2 s the peek returns to the diamond count. Diamonds and tokens keep the peek as it is.
    /// </summary>
    public void ShowItemPeek()
    {
        //diamond
        if(itemType == 1)
        {
            DiamondImage.SetActive(true);
            BoostImage.SetActive(false);
            PotionImage.SetActive(false);
        }
        //boost
        else if (itemType == 2)
        {
            DiamondImage.SetActive(false);
            BoostImage.SetActive(true);
            PotionImage.SetActive(false);
        }
        //potion
        else if (itemType == 3)
        {
            DiamondImage.SetActive(false);
            BoostImage.SetActive(false);
            PotionImage.SetActive(true);
        }
        if(itemType != 1 && itemType != 0)
        {
            AmountText.text = "" + amountFrom;

            ItemPeek.GetComponent<UIElement>().Show(false);

            StartCoroutine(HideItemPeek());
        }
        else
        {
            ItemPeek.GetComponent<UIElement>().Show(false);

        }

    }
    /// <summary>
    /// At most one sign is shown; both flags are cleared afterwards, so each change is shown only
    /// once.
    /// </summary>
    public void ShowItemPlusMinus()
    {
        if(showPlus && !showMinus)
        {
            int amount = amountTo - amountFrom;
            ItemPlusText.GetComponent<TMP_Text>().text = "+" + amount;
            ItemPlusText.GetComponent<UIElement>().Show(false);
        }
        else if (!showPlus && showMinus)
        {
            int amount = amountFrom - amountTo;
            ItemMinusText.GetComponent<TMP_Text>().text = "-" + amount;
            ItemMinusText.GetComponent<UIElement>().Show(false);
        }
        showPlus = false;
        showMinus = false;
    }
    public void StartDiamondSpin()
    {
        StartCoroutine(UpdateDiamondAmount());
    }
    /// <summary>
    /// Together with ReturnItemPeek, the non-diamond peek lasts 4.2 s.
    /// </summary>
    IEnumerator HideItemPeek()
    {
        yield return new WaitForSeconds(4f);
        StartCoroutine(ReturnItemPeek());
    }

    IEnumerator ReturnItemPeek()
    {
        yield return new WaitForSeconds(0.2f);

        // Restores the peek to show the saved diamond total with the diamond icon.
        AmountText.text = _pl.DiamondCount.ToString();

        DiamondImage.SetActive(true);
        BoostImage.SetActive(false);
        PotionImage.SetActive(false);

        ItemPeek.GetComponent<UIElement>().Show(false);
    }

    private void GiveAwardByAngle()
    {
        Debug.Log("Angle: " + _startAngle);
        // The cast drops the fraction. A 360-degree sector leaves 0 after the modulo and falls to
        // the default case, which gives award 0.
        switch ((int)_startAngle)
        {
            case 315:
                Rewards(7);
                break;
            case 270:
                Rewards(6);
                break;
            case 225:
                Rewards(5);
                break;
            case 180:
                Rewards(4);
                break;
            case 135:
                Rewards(3);
                break;
            case 90:
                Rewards(2);
                break;
            case 45:
                Rewards(1);
                break;
            default:
                Rewards(0);
                break;
        }
    }
}
