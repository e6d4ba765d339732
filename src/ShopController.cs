/*
 * Drives a shop screen: on start it copies counts from the shared player details into text labels,
 * counts shop visits in PlayerPrefs, and uses that count to decide whether to show an interstitial
 * ad or a bonus offer. Rewards are handled in two steps: a Show… call (or SetDiamondNo) stores a
 * pending amount in a public field and flashes a plus or minus label, and a later Set… call
 * applies that amount to the visible count. All popups share one blocking panel that the show
 * methods turn on and the hide methods turn off. Each scene-leaving method saves the player
 * details before fading out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DoozyUI;
using System.Text;
using TMPro;

public class ShopController : MonoBehaviour {

	/// <summary>
	/// Set in Awake only if still empty, so the first instance to wake is the one kept.
	/// </summary>
	public static ShopController instance;

	public TMP_Text DiamondCountText;
	public TMP_Text BoostCountText;
	public TMP_Text ShieldCountText;
	public TMP_Text PotionCountText;
	public TMP_Text BirdsCountText;

	public GameObject DiamondsPlus;
	public GameObject DiamondsMinus;
	public GameObject BoostPlus;
	public GameObject BirdsPlus;
	public GameObject PotionPlus;
	public GameObject ShieldPlus;
	public GameObject ShieldMinus;

	/// <summary>
	/// Pending amounts written by the Show…/SetDiamondNo methods and read by the matching Set…
	/// methods.
	/// </summary>
	public int shieldNo;
	public int boostNo;
	public int potionNo;
	public int birdsNo;
	public int diamondsNo;

	public Text SpinCoinCountText;

	public GameObject noDiamondsPanel;
	public GameObject bonusOfferPanel;

	public GameObject BlockPanel;

	private PlayerSaveScript ps = new PlayerSaveScript ();

	/// <summary>
	/// Diamond total currently shown; it is the base for SetDiamondNo and the start value of the
	/// count-up animation.
	/// </summary>
	int _prevDiamonds;

	/// <summary>
	/// True only when the screen was opened from a level lacking diamonds, so NoDiamondsYes skips
	/// hiding a panel it never showed; cleared after one use.
	/// </summary>
	bool _chkIffromlevel = false;

	/// <summary>
	/// Blocks CheckToOpenBonusOffer from showing the offer again during the same pass; that check
	/// clears it.
	/// </summary>
	bool _bonusfirstpass;

	int _shopOpenedNo;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	// Use this for initialization
	void Start () {
		
		AdsManager.instance.SmartBannerDestroy();

		SpinCoinCountText.text = GameController.instance.playerDets.SpinToken.ToString();

		_prevDiamonds = GameController.instance.playerDets.DiamondCount;
		DiamondCountText.text = _prevDiamonds.ToString ();
		BoostCountText.text = GameController.instance.playerDets.BoostNo.ToString ();
		PotionCountText.text = GameController.instance.playerDets.PhoenixAshNo.ToString ();
		BirdsCountText.text = GameController.instance.playerDets.SurvivorGameNo + "/5";
		SetShieldCount ();


		_bonusfirstpass = false;
		
		// Visit counter kept across sessions; the first visit stores 1.
		if(PlayerPrefs.HasKey("ShopOpened"))
		{
			int val = PlayerPrefs.GetInt("ShopOpened");
			val+=1;
			PlayerPrefs.SetInt("ShopOpened", val);
		}
		else
		{
			PlayerPrefs.SetInt("ShopOpened", 1);
		}

		_shopOpenedNo = PlayerPrefs.GetInt ("ShopOpened");

		// Coming from a level shows the diamonds panel and the bonus offer right away. Otherwise
		// every third visit (3, 6, 9…) shows an interstitial unless an ad was just watched.
		if (GameController.instance.noDiamondsLevel) {
			_chkIffromlevel = true;
			GameController.instance.noDiamondsLevel = false;
			NoDiamondsYes ();
			ShowBonusOffer ();
			_bonusfirstpass=true;
		} else {
			CheckToOpenBonusOffer ();

			if(_shopOpenedNo%3==0 && GameController.instance.justWatchedAd==false)
			{
				AdsManager.instance.ShowInterstitialAd(string.Empty);
			}
		}

		// Cleared here so the flag suppresses the ad for one visit only.
		GameController.instance.justWatchedAd = false;
	}

	void CheckToOpenBonusOffer()
	{
		// Shows the offer on every fifth visit (5, 10…) while the player holds fewer than 10000
		// diamonds.
		if (_shopOpenedNo % 5 == 0 && GameController.instance.playerDets.DiamondCount < 10000 && !_bonusfirstpass) {
			ShowBonusOffer ();
		}

		_bonusfirstpass=false;

		// The purchase flag is cleared once the diamond count drops below 1000.
		if (GameController.instance.playerDets.HasPurchasedBonus && GameController.instance.playerDets.DiamondCount < 1000) 
		{
			GameController.instance.playerDets.HasPurchasedBonus = false;
		}
	}

	public void SpinWheel()
	{
		SaveGameInfo();
		SceneFader.instance.FadeIn ("Spinwheel");
	}

	public void GoToMenu()
	{
		SaveGameInfo();
		SceneFader.instance.FadeIn("MainMenu");
	}

	public void PlayGame()
	{
		SaveGameInfo();
		SceneFader.instance.FadeIn ("LevelSelect");
	}

	void SaveGameInfo()
	{
		// Saves playerDets as it stands; the labels on this screen are not read, so counts must
		// already be updated there.
		ps = GameController.instance.playerDets;
		GameController.instance.SavePlayerDets (ps);
	}

	public void SetDiamondNo(int diamondsCheck)
	{
		// Example: shown total 500 and diamondsCheck -200 give diamondsNo 300 and a "-200" label;
		// zero takes the gain branch, plays the prize sound and shows "+0".
		int curVal = _prevDiamonds + diamondsCheck;
		diamondsNo = curVal;

		if (diamondsCheck < 0) {
			DiamondsMinus.GetComponent<UIElement> ().Show (false);
			DiamondsMinus.GetComponent<TMPro.TMP_Text> ().text = diamondsCheck.ToString ();
		} else {
			MenuAudioManager.instance.PlaySound("prizewin");
			DiamondsPlus.GetComponent<UIElement> ().Show (false);
			DiamondsPlus.GetComponent<TMPro.TMP_Text> ().text = "+" + diamondsCheck.ToString ();
		}
	}

	public void SetDiamondCount()
	{
		// _prevDiamonds moves to the new total at once, so a second call before the animation ends
		// starts from the new value.
		StartCoroutine (UpdateDiamondAmount (_prevDiamonds, diamondsNo));
		_prevDiamonds = diamondsNo;
	}

	IEnumerator UpdateDiamondAmount(int prevDiamonds, int curDiamonds)
	{
		float _elapsedTime = 0.0f;
		
		while( _elapsedTime < 0.5f )
		{
			// Example: from 300 to 800 at 0.25 s shows 550; the line after the loop sets the exact
			// total because the loop can exit before the ratio reaches 1.
			DiamondCountText.text = Mathf.Floor( Mathf.Lerp( prevDiamonds, curDiamonds, _elapsedTime / 0.5f ) ).ToString();
			
			_elapsedTime += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
		}
		
		DiamondCountText.text = curDiamonds.ToString();
	}
	
	public void ShowPlusBoostNo(int boostCheck)
	{
		boostNo = boostCheck;

		MenuAudioManager.instance.PlaySound("prizewin");
		BoostPlus.GetComponent<UIElement> ().Show (false);
		BoostPlus.GetComponent<TMPro.TMP_Text> ().text = "+" + boostCheck.ToString ();
	}
	
	public void SetBoostNo()
	{
		// Parses the label text, so it must hold a plain integer; each call adds boostNo again.
		int curVal = System.Convert.ToInt32 (BoostCountText.text);
		BoostCountText.text = "" + (curVal + boostNo);
	}
	
	public void ShowPlusPotionNo(int potionCheck)
	{
		potionNo = potionCheck ;

		MenuAudioManager.instance.PlaySound("prizewin");
		PotionPlus.GetComponent<UIElement> ().Show (false);
		PotionPlus.GetComponent<TMPro.TMP_Text> ().text = "+" + potionCheck.ToString ();
	}
	
	public void SetPotionNo()
	{
		int curVal = System.Convert.ToInt32 (PotionCountText.text);
		PotionCountText.text = "" + (curVal + potionNo);
	}

	public void ShowPlusBirdsNo(int birdsCheck)
	{
		birdsNo = birdsCheck ;

		MenuAudioManager.instance.PlaySound("prizewin");
		BirdsPlus.GetComponent<UIElement> ().Show (false);
		BirdsPlus.GetComponent<TMPro.TMP_Text> ().text = "+" + birdsCheck.ToString ();
	}

	public void SetBirdsNo()
	{
		// Replaces rather than adds: birdsNo is shown as the new total out of 5.
		BirdsCountText.text = "" + birdsNo+"/5";
	}
	
	public void ShowShiledPlusMinus(int shieldCheck, bool survivorAdd = false)
	{
		// Negative values show the loss and reset the pending amount to 0; positive values with
		// survivorAdd show the gain but leave 0 pending; zero stores 0 with no label.
		shieldNo = shieldCheck;

		if (shieldCheck < 0) {
			ShieldMinus.GetComponent<UIElement> ().Show (false);
			ShieldMinus.GetComponent<TMPro.TMP_Text> ().text = shieldCheck.ToString ();
			shieldNo = 0;
		} else if (shieldCheck > 0) {
			ShieldPlus.GetComponent<UIElement> ().Show (false);
			ShieldPlus.GetComponent<TMPro.TMP_Text> ().text = "+" + shieldCheck;
			if (survivorAdd) {
				shieldNo = 0;
			}
		}
	}

	public void SetShieldCount()
	{
		// The shield label shows the sum of these two player fields.
		int curShield = GameController.instance.playerDets.SurvivorSuitNo + GameController.instance.playerDets.SurvivorAddGame;
		ShieldCountText.text = "" + curShield;
	}

	public void ShowNoDiamonds()
	{
		PanelSelectorScript.instance.ActivateDiamondsPanel ();
		ShowBonusOffer ();
	}

	public void NoDiamondsNo()
	{
		HideBlockPanel ();
		noDiamondsPanel.gameObject.GetComponent<UIElement> ().Hide (false);
	}

	public void NoDiamondsYes()
	{
		HideBlockPanel ();
		PanelSelectorScript.instance.ActivateDiamondsPanel ();
		if (!_chkIffromlevel) {
			noDiamondsPanel.gameObject.GetComponent<UIElement> ().Hide (false);
		} else {
			_chkIffromlevel = false;
		}

		CheckToOpenBonusOffer ();
	}

	public void ShowBonusOffer()
	{
		ShowBlockPanel ();

		// Only direct children named exactly "Close_button" are checked; removing listeners first
		// keeps repeated shows from stacking handlers.
		foreach(Transform ts in bonusOfferPanel.transform)
		{
			if(ts.gameObject.name.Equals("Close_button"))
			{
				Button btn = ts.gameObject.GetComponent<Button>();
				btn.onClick.RemoveAllListeners();
				btn.onClick.AddListener(() =>	LaterBonusOffer());
			}
		}

		bonusOfferPanel.gameObject.SetActive (true);
		bonusOfferPanel.gameObject.GetComponent<UIElement> ().Show (false);
	}

	public void LaterBonusOffer()
	{
		HideBlockPanel ();
		bonusOfferPanel.gameObject.GetComponent<UIElement> ().Hide (false);
	}

	public void ShowBlockPanel()
	{
		BlockPanel.SetActive (true);
	}

	public void HideBlockPanel()
	{
		BlockPanel.SetActive (false);
	}

	public void PlayerShareGame()
	{

		// The localized text and the store link go on separate lines of one shared message.
		string mesage = GameController.instance.GetLocalizedValue ("checkoutgame_text");
		string gameLink = "https://play.google.com/store/apps/details?id=com.example.swippybirdapocalypse";
		StringBuilder message = new StringBuilder();

		message.Append( mesage + "\n").Append (gameLink);

		EasyMobile.Sharing.ShareText(message.ToString(),string.Empty);
	}
}
