/*
 * Drives the gym screen, where coins buy upgrades to four player stats held in GameConstants:
 * speed (shown as stamina), defence, attack (shown as strength) and kick. Each stat runs from 0 to
 * 90 in steps of 10 and maps to a slider by dividing by 100. The price of the next step is read
 * from itemsPriceMenu.playerGymUpgradeLevel at index value/10 + 1. Start loads the saved values
 * and fills labels, sliders and prices. Each increase button checks the cap and the coin balance,
 * deducts the price, adds 10, refreshes the UI and hands the value back to GameConstants. If the
 * purchase can't go ahead, an insufficient-coins dialog opens with the shortfall.
 */
using System;
using UnityEngine;

public class PlayerGymMenuScript : MonoBehaviour {
    public UILabel playerName;
    public UILabel playerAge;
    public UISprite playerNationality;
    public UILabel totalCoins;
    public UILabel buyStaminaLabel;
    public UILabel buyDefenceLabel;
    public UILabel buyStrengthLabel;
    public UILabel buyPassLabel;
    public UILabel buyKickLabel;

    public UILabel player_current_strengthValue;
    public UILabel player_current_defenseValue;
    public UILabel player_current_staminaValue;
    public UILabel player_current_passValue;
    public UILabel player_current_kickValue;

    public UISlider currentStamina;
    public UISlider nextStamina;
    public UISlider currentDefense;
    public UISlider nextDefense;
    public UISlider currentStrength;
    public UISlider nextStrength;
    public UISlider currentPass;
    public UISlider nextPass;
    public UISlider currentKick;
    public UISlider nextKick;
    /// <summary>
    /// Shortfall in coins, written just before insufficientAmountPopUp is called, because that
    /// method reads it into GameConstants.neededCoins.
    /// </summary>
    int difference;
    // Use this for initialization
    void Start ()
    {
        // Team and gym values must be loaded before any of the PLAYER_* values below are read.
        GameConstants.loadMySelectedTeam();
        GameConstants.loadAllPlayerGymValues();
        MenuManager.state = MenuManager.MenuState.PLAYER_GYM_MENU;
        playerName.text = "" + GameConstants.getPlayerName().ToUpper();
        playerAge.text = "" + GameConstants.getPlayerAge();
        playerNationality.spriteName = ControllerScript.team1Name;
        updateCoins();
        this.player_current_staminaValue.text = "" + GameConstants.PLAYER_SPEED_VALUE;
        // Stat to slider position: 40 becomes 0.4. The values are floats (they take += 10f), so
        // this is not integer division.
        this.currentStamina.value = GameConstants.PLAYER_SPEED_VALUE/100;
        // 90 is the cap. Only a value of exactly 90 removes the buy control; any other value shows
        // the next level and its price.
        if (GameConstants.PLAYER_SPEED_VALUE != 90)
        {
            // The "next" slider previews the value after one more purchase: 40 shows 0.5.
            this.nextStamina.value = GameConstants.PLAYER_SPEED_VALUE/100 + 0.1f;
            // The price index is current level + 1: at 40, (int)(40 / 10) + 1 = 5, the cost of
            // reaching 50. At 80 the index is 9, so the table needs at least 10 entries.
            this.buyStaminaLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int)GameConstants.PLAYER_SPEED_VALUE / 10) + 1];
        }
        else {
            // Destroying the label's parent removes the whole buy control, not just the price
            // text.
            Destroy(this.buyStaminaLabel.gameObject.transform.parent.gameObject);
        }
        // Defence, attack and kick below repeat the stamina setup with their own labels, sliders
        // and price buttons.
        this.player_current_defenseValue.text = "" + GameConstants.PLAYER_DEFENCE_VALUE;
        this.currentDefense.value = GameConstants.PLAYER_DEFENCE_VALUE/100;
        if (GameConstants.PLAYER_DEFENCE_VALUE != 90)
        {
            this.nextDefense.value = GameConstants.PLAYER_DEFENCE_VALUE/100 + 0.1f;
            this.buyDefenceLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1];
        }
        else
        {
            Destroy(this.buyDefenceLabel.gameObject.transform.parent.gameObject);
        }
        this.player_current_strengthValue.text = "" + GameConstants.PLAYER_ATTACK_VALUE;
        this.currentStrength.value = GameConstants.PLAYER_ATTACK_VALUE/100;
        if (GameConstants.PLAYER_ATTACK_VALUE != 90)
        {
            this.nextStrength.value = GameConstants.PLAYER_ATTACK_VALUE/100 + 0.1f;
            this.buyStrengthLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_ATTACK_VALUE / 10)) + 1];
        }
        else
        {
            Destroy(this.buyStrengthLabel.gameObject.transform.parent.gameObject);
        }
        this.player_current_kickValue.text = "" + GameConstants.PLAYER_KICK_VALUE;
        this.currentKick.value = GameConstants.PLAYER_KICK_VALUE/100;
        if (GameConstants.PLAYER_KICK_VALUE != 90)
        {
            this.nextKick.value = GameConstants.PLAYER_KICK_VALUE / 100 + 0.1f;
            this.buyKickLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int)GameConstants.PLAYER_KICK_VALUE / 10) + 1];
        }
        else
        {
            Destroy(this.buyKickLabel.gameObject.transform.parent.gameObject);
        }
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }

    /// <summary>
    /// Buys one stamina step. The guard needs both value &lt; 90 and enough coins for the price at
    /// the current level.
    /// </summary>
    public void increaseStaminaButton()
    {
        if (GameConstants.PLAYER_SPEED_VALUE < 90 && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_SPEED_VALUE / 10)) + 1])
        {
            // The price is deducted before the stat goes up, because the price index is computed
            // from the current value; after the increment, the same expression would give the next
            // level's price.
            GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_SPEED_VALUE / 10)) + 1]);
            GameConstants.PLAYER_SPEED_VALUE += 10f;
            // Reaching the cap removes the buy control. Unity destroys objects at the end of the
            // frame, so the label is still usable for the rest of this call.
            if (GameConstants.PLAYER_SPEED_VALUE >= 90)
            {
                Destroy(this.buyStaminaLabel.gameObject.transform.parent.gameObject);
            }
            // Pop effect: the value label scales up from zero over 0.3 s, then ScaleTo 1 runs
            // after a 0.4 s delay. ignoretimescale keeps both running when Time.timeScale is 0.
            iTween.ScaleFrom(this.player_current_staminaValue.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
            iTween.ScaleTo(this.player_current_staminaValue.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.4f));
            this.player_current_staminaValue.text = "" + GameConstants.PLAYER_SPEED_VALUE;
            this.currentStamina.value = GameConstants.PLAYER_SPEED_VALUE/100;
            // The header's coin display is refreshed here because the balance changed above.
            updateCoins();
            // Passes the new speed value to GameConstants.setSpeed after the on-screen values are
            // updated.
            GameConstants.setSpeed();
            // nextStamina still holds the previous preview. Going from 70 to 80, the preview was
            // 0.8, so the branch moves it to 0.9 and shows the price at index 9.
            if (this.nextStamina.value < 0.9)
            {
                this.nextStamina.value = GameConstants.PLAYER_SPEED_VALUE/100 + 0.1f;
                this.buyStaminaLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_SPEED_VALUE / 10)) + 1];
            }
        }
        else
        {
            // Reached whenever the guard fails. The shortfall is price minus balance: price 500
            // with 320 coins gives 180.
            difference = itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_SPEED_VALUE / 10)) + 1] - GameConstants.getCoins();
            this.insufficientAmountPopUp();
        }
    }

    /// <summary>
    /// Same flow as increaseStaminaButton, applied to defence and sent to GameConstants.setDefence.
    /// </summary>
    public void increaseDefenceButton()
    {
        if (GameConstants.PLAYER_DEFENCE_VALUE < 90 && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1])
        {
            GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1]);
            GameConstants.PLAYER_DEFENCE_VALUE += 10f;
            if (GameConstants.PLAYER_DEFENCE_VALUE >= 90)
            {
                Destroy(this.buyDefenceLabel.gameObject.transform.parent.gameObject);
            }
            iTween.ScaleFrom(this.player_current_defenseValue.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
            iTween.ScaleTo(this.player_current_defenseValue.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.4f));
            this.player_current_defenseValue.text = "" + GameConstants.PLAYER_DEFENCE_VALUE;
            this.currentDefense.value = GameConstants.PLAYER_DEFENCE_VALUE/100;
            updateCoins();
            GameConstants.setDefence();
            if (this.nextDefense.value < 0.9)
            {
                this.nextDefense.value = GameConstants.PLAYER_DEFENCE_VALUE/100 + 0.1f;
                this.buyDefenceLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1];
            }
        }
        else
        {
            difference = itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1] - GameConstants.getCoins();
            this.insufficientAmountPopUp();
        }
    }

    /// <summary>
    /// Same flow for attack, shown as strength and sent to GameConstants.setAttack.
    /// </summary>
    public void increaseStrengthButton()
    {
        if (GameConstants.PLAYER_ATTACK_VALUE < 90 && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_ATTACK_VALUE / 10)) + 1])
        {
            GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_ATTACK_VALUE / 10)) + 1]);
            GameConstants.PLAYER_ATTACK_VALUE += 10f;
            if (GameConstants.PLAYER_ATTACK_VALUE >= 90)
            {
                Destroy(this.buyStrengthLabel.gameObject.transform.parent.gameObject);
            }
            iTween.ScaleFrom(this.player_current_strengthValue.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
            // The delay here is 0.3 s rather than 0.4 s, so the grow back to full size starts as
            // soon as the 0.3 s scale-from-zero ends.
            iTween.ScaleTo(this.player_current_strengthValue.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.3f));
            this.player_current_strengthValue.text = "" + GameConstants.PLAYER_ATTACK_VALUE;
            this.currentStrength.value = GameConstants.PLAYER_ATTACK_VALUE / 100;
            updateCoins();
            GameConstants.setAttack();
            if (this.nextStrength.value < 0.9)
            {
                this.nextStrength.value = GameConstants.PLAYER_ATTACK_VALUE/100 + 0.1f;
                this.buyStrengthLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_ATTACK_VALUE / 10)) + 1];
            }
        }
        else
        {
            difference = itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_ATTACK_VALUE / 10)) + 1] - GameConstants.getCoins();
            this.insufficientAmountPopUp();
        }
    }

    /// <summary>
    /// Opens the insufficient-coins dialog. The shortfall, the confirm handler, the description
    /// text and the close-button flag are all static values, set before the dialog prefab is
    /// instantiated.
    /// </summary>
    private void insufficientAmountPopUp()
    {
        GameConstants.neededCoins = difference;
        // Each call adds one subscription to the static event; the handler below removes one when
        // the dialog is confirmed.
        InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
        InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
        AlertDialogManager.enableCloseButton = true;
        Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
    }

    /// <summary>
    /// Unsubscribes itself, so a later confirm from any dialog no longer calls back into this menu.
    /// </summary>
    private void AlertDialogConfirmButtonClicked()
    {
        Debug.Log("onclick Event recieved in button listener");
        InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }

    public void updateCoins()
    {
        // Needs an active object tagged Header that has a HeaderMenuListener; the header re-reads
        // and shows the coin balance.
        GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
    }

    /// <summary>
    /// Picks where to go back to. From the versus submenu it rebuilds the versus menu. Inside the
    /// Boxing_Match scene it just closes this overlay. Otherwise it opens the main menu. In every
    /// case the whole root hierarchy of this menu is destroyed.
    /// </summary>
    public void BackButtonClicked()
    {
        if (MenuManager.subState == MenuManager.GameState.VERSUS_SUBMENU)
        {
            Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
            Destroy(this.gameObject.transform.root.gameObject);
        }
        else if (Application.loadedLevelName.Equals("Boxing_Match"))
        {
            Destroy(this.gameObject.transform.root.gameObject);
        }
        else
        {
            MenuManager.state = MenuManager.MenuState.MAIN_MENU;
            Instantiate(Resources.Load("Menus/MainMenu"));
            Destroy(this.gameObject.transform.root.gameObject);
        }
    }

    /// <summary>
    /// Same flow for kick, sent to GameConstants.setKick.
    /// </summary>
    public void increaseKickButton()
    {
        if (GameConstants.PLAYER_KICK_VALUE < 90 && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_KICK_VALUE / 10)) + 1])
        {
            GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_KICK_VALUE / 10)) + 1]);
            GameConstants.PLAYER_KICK_VALUE += 10f;
            if (GameConstants.PLAYER_KICK_VALUE >= 90)
            {
                Destroy(this.buyKickLabel.gameObject.transform.parent.gameObject);
            }
            iTween.ScaleFrom(player_current_kickValue.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
            iTween.ScaleTo(player_current_kickValue.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.4f));
            player_current_kickValue.text = "" + GameConstants.PLAYER_KICK_VALUE;
            this.currentKick.value = GameConstants.PLAYER_KICK_VALUE/100;
            this.updateCoins();
            GameConstants.setKick();
            if (this.nextKick.value < 0.9)
            {
                this.nextKick.value = GameConstants.PLAYER_KICK_VALUE/100 + 0.1f;
                this.buyKickLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_KICK_VALUE / 10)) + 1];
            }
        }
        else
        {
            // Kick shortfall, computed the same way as for the other stats before the dialog
            // opens.
            this.difference = itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_KICK_VALUE / 10)) + 1] - GameConstants.getCoins();
            this.insufficientAmountPopUp();
        }
    }
}
