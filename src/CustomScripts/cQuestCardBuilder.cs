using UnityEngine;

/// <summary>
/// Script to activate the card the user reached and deactivate the rest
/// </summary>
public class cQuestCardBuilder : MonoBehaviour
{

    private const string kSpinToken = "spin_token";
    private const string kCoinIcon = "img_icon_coin";
    private const string kPotion = "Potion";
    public const string kDiamondUnlockedText = "Collect diamonds to proceed in the quests.";
    private const float kXCelLength = 153.0f;

    //sets up the quest card in canvas for card board
    public UIGrid QuestCardGrid; 

    public pQuestCardReferences questCellRefs;
    public UISprite questCardBg;
    public UISprite LockAlphaBg;
    public GameObject questCardDialog; // store the reference to the Quest card dilaog popup in UI

    public GameObject LockGroup; // store the reference of the Lock group in the UI
    public GameObject RewardGroup; // store the reference of the Reward group in the ui

    public UILabel headerLbl; // Header in the red bar
    public UILabel rewardLbl; // Describes the rewards that the user has been awarded
    public UISprite rewardImage; // Timage of the awarded item

	public UILabel powerpLbl; //description of the power up

    /// <summary>
    /// Indexed 0 to 3 by card size: up to 3, 6, 9 or 12 cells.
    /// </summary>
    int[] HEIGHTOFDIALOG = new int[]{450,650,780,920}; // heght of the dialog UI gameobject
	float[] POSITIONYOFLOCKGROUP = new float[]{350.0f,260.0f,170.0f,80.0f}; // position of the lock group 
	float[] POSITIONYOFREWARDGROUP = new float[]{193.0f,20.0f,-110.0f,-265.0f}; // Position of the reward group

    /// <summary>
    /// Sets the cells in the quest card according to the pd file 
    /// </summary>
    /// <param name="currentQuest">Current quest.</param>
    public void SetQuestCard(int currentQuest)
    {
        mQuestCard questCard = gEconomy.questCardsList[currentQuest];
        
        SetHeader(currentQuest);
        SetCells(questCard.questCells);
        SetRewardDetail (questCard);

        // The cell count picks the layout: 1–3 gives 0, 4–6 gives 1, 7–9 gives 2, 10–12 gives 3.
        // More than 12 leaves the previous height and reward position.
        if (questCard.questCells <= 3)
        {
            SetQuestCardPostions (0);
            // Only cards with up to three cells get horizontal centering.
            SetXQuestCells (questCard.questCells);
        } 
        else if (questCard.questCells <= 6)
        {
            SetQuestCardPostions (1);
        } 
        else if (questCard.questCells <= 9)
        {
            SetQuestCardPostions (2);
        } 
        else if (questCard.questCells <= 12)
        {
            SetQuestCardPostions (3);
        } 
        else
        {
        }

        //for giving the same width as that of quest card
        LockAlphaBg.transform.localScale = questCardBg.transform.localScale;

        LockQuests (currentQuest);
    }

    //Function to set the position of grids if the number of cells is less than 4 and more than 0
    void SetXQuestCells(int questCells)
    {
        // Shifts right by a full cell (153) for one cell or half a cell (76.5) for two. The shift
        // adds to the current x, so each call moves the grid further.
        if (questCells == 1) {
            QuestCardGrid.transform.localPosition = new Vector3(QuestCardGrid.transform.localPosition.x+kXCelLength,QuestCardGrid.transform.localPosition.y,QuestCardGrid.transform.localPosition.z);
        } 
        else if(questCells == 2)
        {
            QuestCardGrid.transform.localPosition = new Vector3(QuestCardGrid.transform.localPosition.x+(kXCelLength/2),QuestCardGrid.transform.localPosition.y,QuestCardGrid.transform.localPosition.z);
        }
    }

    //Function to set the position of quest card and its reward group
    void SetQuestCardPostions(int index)
    {
        questCardBg.height = HEIGHTOFDIALOG [index];
        RewardGroup.transform.localPosition = new Vector3 (RewardGroup.transform.localPosition.x, POSITIONYOFREWARDGROUP [index], RewardGroup.transform.localPosition.z);
    }

    /// <summary>
    /// Hides the cells that the quest card doesn't use
    /// </summary>
    /// <param name="cells">Cells.</param>
    void SetCells(int cells)
    {
        // Hides cells from index cells up to 11. Lower cells are not reactivated here, and a count
        // of 12 or more hides nothing. cellsList needs at least 12 entries.
        for (int i = cells; i < 12; i++) 
        {
            questCellRefs.cellsList[i].SetActive(false);
        }

    }
    
    /// <summary>
    /// Lock and unlock the quests 
    /// </summary>
    /// <param name="CurrentQuest">Current quest.</param>
    void LockQuests(int CurrentQuest)
    {
		// Cards beyond the player's current card get the lock overlay. The current card and
		// earlier ones are shown unlocked.
		if (CurrentQuest > cMasterPrefs.Instance.CurrentQuestCard)
        {
            LockGroup.SetActive(true);
            LockAlphaBg.gameObject.SetActive(true);
        } 
        else 
        {
            LockGroup.SetActive(false);
            LockAlphaBg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the reward detail.
    /// </summary>
    void SetRewardDetail(mQuestCard questCard)
    {
        // Reward Lable start
        if (questCard.id == 1 && cMasterPrefs.Instance.CurrentQuestCard == 1)
        {
            rewardLbl.gameObject.SetActive (false);
            rewardImage.gameObject.SetActive (false);
            powerpLbl.gameObject.SetActive (true);

            cLocalization.SetLabelKey(powerpLbl, "KEY_QUEST_1_DESC");
        }
        else if (questCard.id == 2 && cMasterPrefs.Instance.CurrentQuestCard <= 2)
        {
            rewardLbl.gameObject.SetActive (false);
            rewardImage.gameObject.SetActive (false);
            powerpLbl.gameObject.SetActive (true);
            
            cLocalization.SetLabelKey(powerpLbl, "KEY_QUEST_2_DESC");
        }
        else if (questCard.id == 3 && cMasterPrefs.Instance.CurrentQuestCard <= 3)
        {
			rewardLbl.gameObject.SetActive (false);
			rewardImage.gameObject.SetActive (false);
			powerpLbl.gameObject.SetActive (true);

            cLocalization.SetLabelKey(powerpLbl, "KEY_QUEST_3_DESC");
        }
        else if (questCard.id % 10 == 0)
        {
            rewardLbl.gameObject.SetActive (false);
            rewardImage.gameObject.SetActive (false);
            powerpLbl.gameObject.SetActive (true);
            SetPowerUpDescription (questCard.id);
        } 
        else if (questCard.id % 10 == 1 && questCard.id != 1)
        {
            rewardLbl.gameObject.SetActive (false);
            rewardImage.gameObject.SetActive (false);
            powerpLbl.gameObject.SetActive (true);

            cLocalization.SetLabelKey(powerpLbl, "KEY_DLG_DIAMONDS_DETAIL");
        }
        else
        {
            rewardLbl.gameObject.SetActive (true);
            rewardImage.gameObject.SetActive (true);
            powerpLbl.gameObject.SetActive (false);

            SetReward (questCard);
        }

    }

    void SetPowerUpDescription(int questId)
    {
        // The tier comes from the id: 10 gives 1, 70 gives 7. Other tiers leave the label
        // unchanged. The unlock text appears once the current card reaches id + 1, e.g. 11 for
        // tier 1.
        int id = questId / 10;

        if (id == 1)
        {
            cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_1_LOCK_DESC");

            if(cMasterPrefs.Instance.CurrentQuestCard >= 11)
            {
                cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_1_UNLOCK_DESC");
            }
        }
        else if (id == 2)
        {
            cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_2_LOCK_DESC");
            if (cMasterPrefs.Instance.CurrentQuestCard >= 21)
            {
                cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_2_UNLOCK_DESC");
            }
        }
        else if (id == 3)
        {
            cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_3_LOCK_DESC");
            if (cMasterPrefs.Instance.CurrentQuestCard >= 31)
            {
                cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_3_UNLOCK_DESC");
            }
        }
        else if (id == 4)
        {
            powerpLbl.text = "Its raining coins and brains on your table.";
            if (cMasterPrefs.Instance.CurrentQuestCard >= 41)
            {
                cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_4_UNLOCK_DESC");
            }
        }
        else if (id == 5)
        {
            cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_5_LOCK_DESC");
            if (cMasterPrefs.Instance.CurrentQuestCard >= 51)
            {
                cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_5_UNLOCK_DESC");
            }
        }
        else if (id == 6)
        {
            cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_6_LOCK_DESC");
            if (cMasterPrefs.Instance.CurrentQuestCard >= 61)
            {
                cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_6_UNLOCK_DESC");
            }
        }
        else if (id == 7)
        {
            cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_7_LOCK_DESC");
            if (cMasterPrefs.Instance.CurrentQuestCard >= 71)
            {
                cLocalization.SetLabelKey(powerpLbl, "KEY_POWERUP_7_UNLOCK_DESC");
            }
        }
    }

    void SetReward(mQuestCard questCard)
    {
        rewardLbl.text = "奖励 :   " + questCard.rewardQuantity.ToString ();

		// Cards before the current one get the already-obtained wording instead.
		if (questCard.id < cMasterPrefs.Instance.CurrentQuestCard) {
			rewardLbl.text = "获得了 :   " + questCard.rewardQuantity.ToString ();
		}


        // Reward image start
        if (questCard.rewardType == QuestRewardTypes.Coins)
        {
            rewardImage.spriteName = kCoinIcon;
        }
        else if (questCard.rewardType == QuestRewardTypes.Potion)
        {
            rewardImage.spriteName = kPotion;

        }
        else if (questCard.rewardType == QuestRewardTypes.Token)
        {
            rewardImage.spriteName = kSpinToken;

        }
        // Resizes the sprite after the name changes. A reward type outside the three keeps the
        // previous sprite.
        rewardImage.MakePixelPerfect ();
    }

    public void AnimateReward()
    {
        // Skips the animation when the current card ends in 1 or 2 and is above 3, e.g. 11, 12,
        // 21. For cards ending in 1 only the power-up label is refreshed; card 11 gives tier 1.
        if ((cMasterPrefs.Instance.CurrentQuestCard -1) %10 < 2 && cMasterPrefs.Instance.CurrentQuestCard > 3)
        {
            if((cMasterPrefs.Instance.CurrentQuestCard -1) %10 == 0)
            {
                SetPowerUpDescription(cMasterPrefs.Instance.CurrentQuestCard);
            }
            return;
        }
		TweenScale tween1 = RewardGroup.GetComponent<TweenScale>();
		tween1.ResetToBeginning ();
		tween1.to = new Vector3 (0.0f,0.0f,0.0f);
		tween1.style = UITweener.Style.Once;
		tween1.from = new Vector3 (1.0f,1.0f,1.0f);
		tween1.method = UITweener.Method.Linear;
		tween1.duration = 1.0f;
		tween1.Play (true);
        // The shrink lasts 1 s, matching the wait in WaitAndRemove, so the group is hidden only
        // once fully shrunk.
        StartCoroutine(WaitAndRemove());
    }

    System.Collections.IEnumerator WaitAndRemove ()
    {
        yield return new WaitForSeconds (1.0f);

        RewardGroup.SetActive (false);

        WaitAndAdd ();
    }

    void WaitAndAdd()
    {
        RewardGroup.SetActive (true);
        // Indexed with CurrentQuestCard - 1, so CurrentQuestCard must be at least 1.
        mQuestCard questCard = gEconomy.questCardsList[cMasterPrefs.Instance.CurrentQuestCard -1];
        
        // Up to card 4 the plain reward is always shown, bypassing the early-card descriptions in
        // SetRewardDetail.
        if (cMasterPrefs.Instance.CurrentQuestCard <= 4) 
        {
            rewardLbl.gameObject.SetActive (true);
            rewardImage.gameObject.SetActive (true);
            powerpLbl.gameObject.SetActive (false);

            SetReward (questCard);
        }
        else
        {
            SetRewardDetail(questCard);
        }
        TweenScale tween2 = RewardGroup.GetComponent<TweenScale>();
        tween2.ResetToBeginning ();
        tween2.style = UITweener.Style.Once;
        tween2.to = new Vector3 (1.0f,1.0f,1.0f);
        tween2.from = new Vector3 (0.0f,0.0f,0.0f);
        tween2.method = UITweener.Method.BounceIn;
        tween2.duration = 1.5f;
        tween2.Play(true);
    }


	/// <summary>
	/// Sets the quest header.
	/// </summary>
	/// <param name="currentQuest">Current quest.</param>
	void SetQuestNumberHeader(int currentQuest)
	{
		if (headerLbl == null) {
			Debug.LogError("Returning due to null :: HeaderLabel");
			return;
		}
        
		headerLbl.text = currentQuest.ToString();
	}


    /// <summary>
    /// Sets the header in the red bar of the quest card
    /// </summary>
    /// <param name="currentQuest">Current quest.</param>
    void SetHeader(int currentQuest)
    {
        if (headerLbl == null)
        {
            Debug.LogError("Returning due to null :: HeaderLabel");
            return;
        }

        headerLbl.text = "任务" + currentQuest;
        // Encoding is turned off so the label shows the text literally instead of parsing markup
        // codes.
        headerLbl.supportEncoding = false;
    }
}
