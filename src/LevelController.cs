/*
 * Drives the level-select menu. On start it takes the player record from the game controller,
 * fills the currency and item counters, sets up the cutscene buttons and the level buttons,
 * scrolls to the selected level and decides which ads to show. Level buttons are rebuilt from
 * per-level data read out of the player record. Tapping an unlocked level selects it, and tapping
 * the already selected level again starts it. A locked level opens a confirmation panel whose Yes
 * button spends diamonds or sends the player to the shop. PlayGame, ShopMenu and PlayCutscene
 * write the record back through the game controller before fading to another scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DoozyUI;
using DG.Tweening;

public class LevelController : MonoBehaviour
{
	/// <summary>
	/// Only the first controller to wake assigns itself here; later instances leave the existing
	/// reference in place.
	/// </summary>
	public static LevelController instance;

	/// <summary>
	/// Indexed by level id 0–9, in step with levelBtns; each entry supplies the image, name, unlock
	/// text and diamond cost shown on that level's button.
	/// </summary>
	public LevelObject[] levelObjs;
	public GameObject[] levelBtns;
	/// <summary>
	/// Indexed by HighestCup minus one, so cup 1 uses element 0; a cup value of 0 never reaches
	/// this array.
	/// </summary>
	public Sprite[] CupImage;

	public GameObject confirmationPanel, noDiamondsPanel, LevelScrollList;
	/// <summary>
	/// One normalized horizontal scroll value per level id, read in Start for the selected level,
	/// so it needs an entry for every id that can be selected.
	/// </summary>
	public float[] LevelScrollPosition;

	public TMP_Text diamondCount, boostCount, shieldCount, phoenixCount, survivorgameCount;
    public GameObject MedalsPanel, MedalsMenu, CutscenePanel, CutsceneMenu, CutScene1Button, CutScene2Button, CutScene3Button;
	public GameObject DiamondMinus, DiamondPlus;
	public GameObject BlockPanel;

	ScrollRect ty;
	/// <summary>
	/// Replaced in Start by the game controller's player record; every later change in this class
	/// goes to that shared record.
	/// </summary>
	private PlayerSaveScript _pl = new PlayerSaveScript();
	/// <summary>
	/// prevDiamonds and diamondsNo are the start and end values of the diamond counter animation;
	/// curLevel and prevLevel detect a second tap on the same level.
	/// </summary>
	int levelOpenedNo, prevDiamonds, diamondsNo, curLevel, prevLevel;
	Color greenBack, greyBack;

	private void Awake () 
	{
        if (instance == null)
		{
			instance = this;
		}
	}
	
	private void Start () 
	{
		// Button colours: green for the selected level, grey for all others.
		ColorUtility.TryParseHtmlString("#777bb5ff", out greyBack);
		ColorUtility.TryParseHtmlString("#AAD400FF", out greenBack);
		_pl = GameController.instance.playerDets;
		// -1 matches no level id, so the InitialiseLevelButtons call below only records curLevel
		// instead of launching the game.
		prevLevel = -1;
		curLevel = _pl.SelectedLevel;
		// The shield counter shows survivor suits and survivor add-games added together.
		int survivorAdd = _pl.SurvivorSuitNo + _pl.SurvivorAddGame;
        diamondCount.text = _pl.DiamondCount.ToString();
		shieldCount.text = survivorAdd.ToString();
		boostCount.text = _pl.BoostNo.ToString();
		phoenixCount.text = _pl.PhoenixAshNo.ToString();
		survivorgameCount.text = (_pl.SurvivorGameNo)+"/5";
        CheckCutscenesMenu();
        InitialiseLevelButtons();
		LevelScrollList.GetComponent<ScrollRect>().horizontalNormalizedPosition = LevelScrollPosition[_pl.SelectedLevel];
		// Counts openings of this menu in PlayerPrefs across sessions; the first opening stores 1.
		if(PlayerPrefs.HasKey("LevelOpened")){
			int tempCnt = PlayerPrefs.GetInt("LevelOpened");
			tempCnt = tempCnt + 1;
			PlayerPrefs.SetInt("LevelOpened",tempCnt);
		}else{
			PlayerPrefs.SetInt("LevelOpened",1);
		}
		levelOpenedNo = PlayerPrefs.GetInt("LevelOpened");
		// PlayCutscene sets AdReturn to 1, so coming back from a cutscene shows one interstitial
		// and clears the flag; otherwise openings 4, 8, 12 and so on show one. The else-if keeps
		// it to at most one interstitial per Start.
		if(PlayerPrefs.HasKey("AdReturn") && PlayerPrefs.GetInt("AdReturn") == 1 ){
			AdsManager.instance.ShowInterstitialAd("");
			PlayerPrefs.SetInt("AdReturn",0);
		}else if(levelOpenedNo % 4 == 0)
		{
			AdsManager.instance.ShowInterstitialAd("");
		}
		// The banner is skipped on the very first opening and shown on later ones.
		if(levelOpenedNo > 1){
		AdsManager.instance.DestroyAndShowBanner("sized");}
	}

	/// <summary>
	/// Hides the banner and raises the block panel so the menu behind the medals popup cannot be
	/// tapped.
	/// </summary>
	public void OpenMedalsPanel(){
		AdsManager.instance.HideBannerAd();
		ShowBlockPanel();
		MedalsPanel.SetActive(true);
		MedalsMenu.SetActive(true);
		MedalsMenu.GetComponent<UIElement>().Show(false);
	}

	/// <summary>
	/// Closing the popup also shows an interstitial and brings the sized banner back.
	/// </summary>
	public void CloseMedalsPanel(){
		HideBlockPanel();
		MedalsMenu.GetComponent<UIElement>().Hide(false);
		MedalsPanel.SetActive(false);
		AdsManager.instance.ShowInterstitialAd("");
		AdsManager.instance.ShowBannerAdSized();
	}

    /// <summary>
    /// Same pattern as the medals popup, for the cutscene list.
    /// </summary>
    public void OpenCutscenePanel()
    {
        AdsManager.instance.HideBannerAd();
        ShowBlockPanel();
        CutscenePanel.SetActive(true);
        CutsceneMenu.SetActive(true);
        CutsceneMenu.GetComponent<UIElement>().Show(false);
    }

    public void CloseCutscenePanel()
    {
        HideBlockPanel();
        CutsceneMenu.GetComponent<UIElement>().Hide(false);
        CutscenePanel.SetActive(false);
        AdsManager.instance.ShowInterstitialAd("");
        AdsManager.instance.ShowBannerAdSized();
    }

    /// <summary>
    /// For each of the three cutscene buttons, the PlayImage child is shown only when that cutscene
    /// was watched and the LockedImage child only when it was not. Watched cutscenes get a click
    /// listener that replays them; unwatched ones are made non-interactable. Start calls this
    /// before the level buttons are built.
    /// </summary>
    public void CheckCutscenesMenu()
    {
        foreach (Transform child in CutScene1Button.transform){
            if(child.name.Equals("PlayImage")){
                if(_pl.Cutscene1Watched)
					child.gameObject.SetActive(true);
				else
					child.gameObject.SetActive(false);
            }
            if(child.name.Equals("LockedImage")){
                if(!_pl.Cutscene1Watched)
					child.gameObject.SetActive(true);
				else
					child.gameObject.SetActive(false);
            }
        }
        foreach (Transform child in CutScene2Button.transform){
            if(child.name.Equals("PlayImage")){
                if(_pl.Cutscene2Watched)
					child.gameObject.SetActive(true);
				else
					child.gameObject.SetActive(false);
            }
            if(child.name.Equals("LockedImage")){
                if(!_pl.Cutscene2Watched)
					child.gameObject.SetActive(true);
				else
					child.gameObject.SetActive(false);
            }
        }
        foreach (Transform child in CutScene3Button.transform){
            if(child.name.Equals("PlayImage")){
                if(_pl.Cutscene3Watched)
					child.gameObject.SetActive(true);
				else
					child.gameObject.SetActive(false);
            }
            if(child.name.Equals("LockedImage")){
                if(!_pl.Cutscene3Watched)
					child.gameObject.SetActive(true);
				else
					child.gameObject.SetActive(false);
            }
        }
        if(_pl.Cutscene1Watched){
            CutScene1Button.GetComponent<Button>().onClick.AddListener(() => PlayCutscene(1));
        }else{
            CutScene1Button.GetComponent<Button>().interactable = false;
        }
        if(_pl.Cutscene2Watched){
            CutScene2Button.GetComponent<Button>().onClick.AddListener(() => PlayCutscene(2));
        }else{
            CutScene2Button.GetComponent<Button>().interactable = false;
        }
        if(_pl.Cutscene3Watched){
            CutScene3Button.GetComponent<Button>().onClick.AddListener(() => PlayCutscene(3));
        }else{
            CutScene3Button.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Saves first so the record survives the scene change, then sets AdReturn so the next Start of
    /// this menu shows an interstitial, and stores the cutscene id under JustWatch. An id other
    /// than 1–3 starts no fade but still writes both keys.
    /// </summary>
    public void PlayCutscene(int SceneId){
        AdsManager.instance.HideBannerAd();
        SaveGameInfo();
        if(SceneId == 1)
            SceneFader.instance.FadeIn("Cutscene1");
        else if(SceneId == 2)
            SceneFader.instance.FadeIn("Cutscene2");
        else if(SceneId == 3)
            SceneFader.instance.FadeIn("Cutscene3");
        PlayerPrefs.SetInt("AdReturn", 1);
        PlayerPrefs.SetInt("JustWatch", SceneId);
    }
	
	/// <summary>
	/// Destroys the smart banner and saves the record before fading to the shop.
	/// </summary>
	public void ShopMenu(){
		AdsManager.instance.SmartBannerDestroy();
		SaveGameInfo();
		SceneFader.instance.FadeIn("Shop");
	}


	/// <summary>
	/// Resolves the selected level id to a scene name. The first launch of Level1 or Level10 marks
	/// the matching cutscene watched and plays it instead of the level. Because the flag is set
	/// before SaveGameInfo, it is saved and the cutscene plays this way only once. Example:
	/// SelectedLevel 9 gives "Level10"; with Cutscene2Watched false the flag is set and the second
	/// cutscene plays.
	/// </summary>
	public void PlayGame() 
	{
		AdsManager.instance.SmartBannerDestroy();
		int tempSceneId = 0;
		string GamesceneName = GetLevel(GameController.instance.playerDets.SelectedLevel);
        // The menu music object is destroyed only if one exists.
        if (MenuAudioManager.instance != null)
			MenuAudioManager.instance.DestroyThis();
        if(GamesceneName == "Level1" && !_pl.Cutscene1Watched){
            _pl.Cutscene1Watched = true;
            tempSceneId = 1;
        }
        else if(GamesceneName == "Level10" && !_pl.Cutscene2Watched){
            _pl.Cutscene2Watched = true;
            tempSceneId = 2;
        }
        SaveGameInfo();
        if(tempSceneId == 1)
            SceneFader.instance.FadeIn("CutScene1");
        else if(tempSceneId == 2)
            SceneFader.instance.FadeIn("CutScene2");
        else
		    SceneFader.instance.FadeIn(GamesceneName);
	}

	/// <summary>
	/// Hands the shared record back to the game controller, which owns saving.
	/// </summary>
	private void SaveGameInfo(){
		GameController.instance.SavePlayerDets(_pl);
	}

	/// <summary>
	/// Rewires Yes and No each time it opens, so Yes unlocks exactly the level Id passed in.
	/// RemoveAllListeners stops listeners from earlier openings firing for other levels.
	/// </summary>
	public void ShowConfirmationPanel(int Id)
	{
		ShowBlockPanel();
		foreach (Transform child in confirmationPanel.transform)
        {
            if(child.gameObject.name.Equals("YesButton")){
                Button yesBtn = child.gameObject.GetComponent<Button>();
                yesBtn.onClick.RemoveAllListeners();
                yesBtn.onClick.AddListener(() => UnlockLevel(Id));
            }else if(child.gameObject.name.Equals("NoButton")){
                Button noBtn = child.gameObject.GetComponent<Button>();
                noBtn.onClick.RemoveAllListeners();
                noBtn.onClick.AddListener(() => CloseConfirmationPanel());
            }
        }

		confirmationPanel.SetActive(true);
		confirmationPanel.GetComponent<UIElement>().Show(false);
	}

	/// <summary>
	/// Only hides the panel; its button listeners stay until the next ShowConfirmationPanel
	/// replaces them.
	/// </summary>
	public void CloseConfirmationPanel()
	{
		HideBlockPanel();
		confirmationPanel.GetComponent<UIElement>().Hide(false);
	}

	/// <summary>
	/// curLevel is set before the lock check. An unlocked level becomes selected and the buttons
	/// are rebuilt, and that rebuild launches the game if curLevel equals prevLevel. A locked level
	/// goes straight to UnlockLevel, without the confirmation panel.
	/// </summary>
	public void LevelSelect(int levelId)
	{
		LevelData tempLevel = GetLevelData(levelId);
		curLevel = levelId;
		if(tempLevel.isUnLocked){
			_pl.SelectedLevel = levelId;
			InitialiseLevelButtons();
		}else{
			UnlockLevel(levelId);
		}
	}

	/// <summary>
	/// A balance equal to the cost is enough. Example: 120 diamonds and cost 50 leaves DiamondCount
	/// 70, prevDiamonds 120, diamondsNo 70 and shows "-50". Otherwise noDiamondsLevel is set on the
	/// game controller and the shop opens.
	/// </summary>
	public void UnlockLevel(int levelId)
	{
		HideBlockPanel();
		if (_pl.DiamondCount >= levelObjs[levelId].Cost)
		{
			MenuAudioManager.instance.PlaySound("buyitem");
			UnlockSelectedLevel(levelId);
			_pl.SelectedLevel = levelId;
			curLevel = levelId;
			// Captured before the deduction, because SetDiamondNo adds the signed change to this
			// value to get the new total.
			prevDiamonds = _pl.DiamondCount;
			_pl.DiamondCount -= levelObjs[levelId].Cost;
			SetDiamondNo(-1 * levelObjs[levelId].Cost);
			InitialiseLevelButtons();
		} else 
		{
			MenuAudioManager.instance.PlaySound("buttonerror");
			AdsManager.instance.SmartBannerDestroy();
			HideBlockPanel();
			GameController.instance.noDiamondsLevel = true;
			SceneFader.instance.FadeIn("Shop");
		}

		// Runs in both branches, so the panel closes whether the purchase succeeded or not.
		confirmationPanel.GetComponent<UIElement>().Hide(false);
	}

	/// <summary>
	/// Adds the signed change to prevDiamonds to get the counter target. Negative changes show the
	/// minus label; zero or positive changes show the plus label, so 0 shows "+0". The diamond
	/// counter text is not changed here; SetDiamondCount animates it.
	/// </summary>
	public void SetDiamondNo(int diamondsCheck){
		int currentDiamonds = prevDiamonds + diamondsCheck;
		diamondsNo = currentDiamonds;
		if(diamondsCheck < 0){
			DiamondMinus.GetComponent<UIElement>().Show(false);
			DiamondMinus.GetComponent<TMP_Text>().text = diamondsCheck.ToString();
		}else{
			DiamondPlus.GetComponent<UIElement>().Show(false);
			DiamondPlus.GetComponent<TMP_Text>().text = "+" + diamondsCheck.ToString();
		}
	}

	/// <summary>
	/// The coroutine gets both values as arguments, so resetting prevDiamonds to the target right
	/// after does not disturb the running animation.
	/// </summary>
	public void SetDiamondCount(){
		StartCoroutine(UpdateDiamondAmount(prevDiamonds,diamondsNo));
		prevDiamonds = diamondsNo;
	}
	
	/// <summary>
	/// Counts over half a second, showing the floored lerp each frame. Example: 120 to 70 at 0.25 s
	/// shows 95. The loop stops before the fraction reaches 1, so the final line writes the exact
	/// target.
	/// </summary>
	IEnumerator UpdateDiamondAmount(int prevDiamonds, int curDiamonds)
    {
        float elapsedTime = 0;
        while (elapsedTime < 0.5f)
        {
            diamondCount.text = Mathf.Floor(Mathf.Lerp(prevDiamonds,curDiamonds,(elapsedTime / 0.5f))).ToString();
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
		diamondCount.text = curDiamonds.ToString();
    }

	/// <summary>
	/// Loop index i is both the button index and the level id. Each button gets its colour, a click
	/// listener and child visuals matched by child name. The method ends with the second-tap check,
	/// so every rebuild can start the game.
	/// </summary>
	public void InitialiseLevelButtons()
	{
		for (int i = 0; i < levelBtns.Length; i++)
        {
			// Each lambda captures its own copy of the index, so each button passes its own level
			// id.
			int btn = i;
			LevelData tempLevel = GetLevelData(i);

			if(_pl.SelectedLevel == i){
				levelBtns[i].GetComponent<Image>().color = greenBack;
			}else{
				levelBtns[i].GetComponent<Image>().color = greyBack;
			}
			if(tempLevel.isUnLocked){
				Button selectBtn = levelBtns[i].GetComponent<Button>();
                selectBtn.onClick.RemoveAllListeners();
				selectBtn.onClick.AddListener(() => LevelSelect(btn));
				foreach (Transform child in levelBtns[i].transform)
				{
					if(child.gameObject.name.Equals("LevelImage")){
						child.gameObject.GetComponent<Image>().sprite = levelObjs[i].LevelImage;
					}else if(child.gameObject.name.Equals("LevelNameText")){
						child.gameObject.GetComponent<LocalizedText>().LoadText(levelObjs[i].LevelName);
					}else if(child.gameObject.name.Equals("RescueObject")){
						// The rescue marker stays visible while the character tied to this level
						// has not been purchased.
						if(!CheckIfCharacterUnlocked(i)){
							child.gameObject.SetActive(true);
						}else{
							child.gameObject.SetActive(false);
						}
					}else if(child.gameObject.name.Equals("UnlockPanel")){
						child.gameObject.SetActive(false);
					}else if(child.gameObject.name.Equals("CupImage")){
						// A cup of 0 leaves the CupImage child exactly as it was.
						if(tempLevel.HighestCup != 0){
							child.gameObject.GetComponent<Image>().sprite = CupImage[tempLevel.HighestCup-1];
							child.gameObject.SetActive(true);
						}
					}else if(child.gameObject.name.Equals("HighScore")){
						child.gameObject.SetActive(true);
						child.gameObject.GetComponent<Text>().text = tempLevel.HighestScore.ToString();
					}
				}
			}else{
				Button selectBtn = levelBtns[i].GetComponent<Button>();
                selectBtn.onClick.RemoveAllListeners();
				selectBtn.onClick.AddListener(() => ShowConfirmationPanel(btn));
				foreach (Transform child in levelBtns[i].transform)
				{
					if(child.gameObject.name.Equals("LevelImage")){
						child.gameObject.GetComponent<Image>().sprite = levelObjs[i].LevelImage;
					}else if(child.gameObject.name.Equals("LevelNameText")){
						child.gameObject.GetComponent<LocalizedText>().LoadText(levelObjs[i].LevelName);
					}else if(child.gameObject.name.Equals("RescueObject")){
						child.gameObject.SetActive(false);
					}else if(child.gameObject.name.Equals("UnlockPanel")){
						child.gameObject.SetActive(true);
						// The unlock button inside the panel also opens the confirmation for this
						// level, and its cost text is taken from levelObjs.
						foreach (Transform subchild in child.transform)
						{
							if(subchild.gameObject.name.Equals("UnlockLevelButton")){
								foreach (Transform timechild in subchild.transform)
								{
									if(timechild.gameObject.name.Equals("CostText")){
										timechild.gameObject.GetComponent<Text>().text = levelObjs[i].Cost.ToString();
									}
								}
								Button unlockBtn = subchild.gameObject.GetComponent<Button>();
                				unlockBtn.onClick.RemoveAllListeners();
								unlockBtn.onClick.AddListener(() => ShowConfirmationPanel(btn));
							}else if(subchild.gameObject.name.Equals("WhenUnlockText")){
								subchild.gameObject.SetActive(true);
								subchild.gameObject.GetComponent<LocalizedText>().LoadText(levelObjs[i].WhenUnlockText);
							}
						}
					}else if(child.gameObject.name.Equals("CupImage")){
						child.gameObject.SetActive(false);
					}else if(child.gameObject.name.Equals("HighScore")){
						child.gameObject.SetActive(false);
					}
				}
			}
        }
		// Start passes -1 as prevLevel, so the first call only records curLevel. A later call with
		// the same curLevel, such as tapping the already selected level, starts the game.
		if(prevLevel == curLevel){
			PlayGame();
		}else{
			prevLevel = curLevel;
		}
	}

	/// <summary>
	/// Ids 1–9 set the unlock flag of the level with that id, whose flag number is one higher. Id 0
	/// and any other id change nothing, and GetLevelData reports level id 0 as always unlocked.
	/// </summary>
	public void UnlockSelectedLevel(int Id){
		if(Id == 1){
				_pl.isLeve2Unlocked = true;
			}else if(Id == 2){
				_pl.isLeve3Unlocked = true;
			}else if(Id == 3){
				_pl.isLeve4Unlocked = true;
			}else if(Id == 4){
				_pl.isLeve5Unlocked = true;
			}else if(Id == 5){
				_pl.isLeve6Unlocked = true;
			}else if(Id == 6){
				_pl.isLeve7Unlocked = true;
			}else if(Id == 7){
				_pl.isLeve8Unlocked = true;
			}else if(Id == 8){
				_pl.isLeve9Unlocked = true;
			}else if(Id == 9){
				_pl.isLeve10Unlocked = true;
			}
	}
	/// <summary>
	/// Level id i maps to the purchase flag of character i + 2; ids outside 0–9 return false.
	/// </summary>
	private bool CheckIfCharacterUnlocked(int Id)
	{
		if (Id == 0 && _pl.isCharacter2Purchased)
		{
			return true;
		} else if (Id == 1 && _pl.isCharacter3Purchased)
		{
			return true;
		} else if (Id == 2 && _pl.isCharacter4Purchased)
		{
			return true;
		} else if (Id == 3 && _pl.isCharacter5Purchased) {
			return true;
		} else if (Id == 4 && _pl.isCharacter6Purchased) {
			return true;
		} else if (Id == 5 && _pl.isCharacter7Purchased) {
			return true;
		} else if (Id == 6 && _pl.isCharacter8Purchased) {
			return true;
		} else if (Id == 7 && _pl.isCharacter9Purchased) {
			return true;
		} else if (Id == 8 && _pl.isCharacter10Purchased) {
			return true;
		} else if (Id == 9 && _pl.isCharacter11Purchased) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Builds a new LevelData from the player record on each call. Id 0 is always unlocked. Ids
	/// outside 0–9 return the defaults: locked, score 0, cup 0.
	/// </summary>
	public LevelData GetLevelData(int Id){
		LevelData tempLevel = new LevelData();
		if(Id == 0){
			tempLevel.isUnLocked = true;
			tempLevel.HighestScore = _pl.Level1HighScore;
			tempLevel.HighestCup = _pl.Level1HighCup;
		}else if(Id == 1){
			if(_pl.isLeve2Unlocked){
				tempLevel.isUnLocked = true;
			}else{
				tempLevel.isUnLocked = false;
			}
			tempLevel.HighestScore = _pl.Level2HighScore;
			tempLevel.HighestCup = _pl.Level2HighCup;
		}else if(Id == 2){
			if(_pl.isLeve3Unlocked){
				tempLevel.isUnLocked = true;
			}else{
				tempLevel.isUnLocked = false;
			}
			tempLevel.HighestScore = _pl.Level3HighScore;
			tempLevel.HighestCup = _pl.Level3HighCup;
		}else if(Id == 3){
			if(_pl.isLeve4Unlocked){
				tempLevel.isUnLocked = true;
			}else{
				tempLevel.isUnLocked = false;
			}
			tempLevel.HighestScore = _pl.Level4HighScore;
			tempLevel.HighestCup = _pl.Level4HighCup;
		}else if(Id == 4){
			if(_pl.isLeve5Unlocked){
				tempLevel.isUnLocked = true;
			}else{
				tempLevel.isUnLocked = false;
			}
			tempLevel.HighestScore = _pl.Level5HighScore;
			tempLevel.HighestCup = _pl.Level5HighCup;
		}else if(Id == 5){
			if(_pl.isLeve6Unlocked){
				tempLevel.isUnLocked = true;
			}else{
				tempLevel.isUnLocked = false;
			}
			tempLevel.HighestScore = _pl.Level6HighScore;
			tempLevel.HighestCup = _pl.Level6HighCup;
		}else if(Id == 6){
			if(_pl.isLeve7Unlocked){
				tempLevel.isUnLocked = true;
			}else{
				tempLevel.isUnLocked = false;
			}
			tempLevel.HighestScore = _pl.Level7HighScore;
			tempLevel.HighestCup = _pl.Level7HighCup;
		}else if(Id == 7){
			if(_pl.isLeve8Unlocked){
				tempLevel.isUnLocked = true;
			}else{
				tempLevel.isUnLocked = false;
			}
			tempLevel.HighestScore = _pl.Level8HighScore;
			tempLevel.HighestCup = _pl.Level8HighCup;
		}else if(Id == 8){
			if(_pl.isLeve9Unlocked){
				tempLevel.isUnLocked = true;
			}else{
				tempLevel.isUnLocked = false;
			}
			tempLevel.HighestScore = _pl.Level9HighScore;
			tempLevel.HighestCup = _pl.Level9HighCup;
		}else if(Id == 9){
			if(_pl.isLeve10Unlocked){
				tempLevel.isUnLocked = true;
			}else{
				tempLevel.isUnLocked = false;
			}
			tempLevel.HighestScore = _pl.Level10HighScore;
			tempLevel.HighestCup = _pl.Level10HighCup;
		}
		return tempLevel;
	}

	/// <summary>
	/// Id 0 maps to "Level1" through id 9 to "Level10"; PlayGame fades to the scene with this name.
	/// </summary>
	public string GetLevel(int Id){
		string TempScene = string.Empty;
		if (Id == 0) {
			TempScene = "Level1";
		}  else if (Id == 1) {
			TempScene = "Level2";
		}  else if (Id == 2) {
			TempScene = "Level3";
		}  else if (Id == 3) {
			TempScene = "Level4";
		} else if (Id == 4) {
			TempScene = "Level5";
		} else if (Id == 5) {
			TempScene = "Level6";
		} else if (Id == 6) {
			TempScene = "Level7";
		} else if (Id == 7) {
			TempScene = "Level8";
		} else if (Id == 8) {
			TempScene = "Level9";
		} else if (Id == 9) {
			TempScene = "Level10";
		}
		return TempScene;
	}

	/// <summary>
	/// The block panel is raised by every popup opener and by ShowConfirmationPanel, and lowered by
	/// their close paths.
	/// </summary>
	public void ShowBlockPanel(){
		BlockPanel.SetActive(true);
	}

	public void HideBlockPanel(){
		BlockPanel.SetActive(false);
	}

	/// <summary>
	/// Checks flags from the top down and returns the id of the highest unlocked level. Example:
	/// only the level 2 and level 5 flags set gives 4. Returns 0 when none are set.
	/// </summary>
	private int CheckHighestLevelUnlocked(){
		if(_pl.isLeve10Unlocked){
			return 9;
		}else if(_pl.isLeve9Unlocked){
			return 8;
		}else if(_pl.isLeve8Unlocked){
			return 7;
		}else if(_pl.isLeve7Unlocked){
			return 6;
		}else if(_pl.isLeve6Unlocked){
			return 5;
		}else if(_pl.isLeve5Unlocked){
			return 4;
		}else if(_pl.isLeve4Unlocked){
			return 3;
		}else if(_pl.isLeve3Unlocked){
			return 2;
		}else if(_pl.isLeve2Unlocked){
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Per-level values copied out of the player record; changing an instance does not change the
	/// record.
	/// </summary>
	public class LevelData
	{
		public bool isUnLocked;
		public int HighestScore;
		public int HighestCup;
	}
}
