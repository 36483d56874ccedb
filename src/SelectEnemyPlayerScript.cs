/*
 * Drives the pre-match screen that shows the opponent, the player's team and the match-time
 * setting. Awake sets up the screen by game mode: classic lets the player cycle opponents 1–8,
 * starting at 8, while knockout, world cup and league fix the opponent to ControllerScript.team2
 * and log an analytics screen for the match number. InstantiateEnemy refreshes the opponent's
 * name, flag, rank and stat readouts. The up and down buttons wrap through opponents and refresh
 * price and localization. Start match writes the choice back to ControllerScript.team2 before
 * loading gameplay. The time buttons cycle a factor from 1 to 5.
 */
using System;
using UnityEngine;

public class SelectEnemyPlayerScript : MonoBehaviour {
    /// <summary>
    /// Opponent number, 1–8 when cycling. It drives the name, flag, rank label, unlock key and
    /// price index.
    /// </summary>
    private int playerNum = 8;
    public UILabel team1Name;
    public UILabel team2Name;
    public GameObject buyButtonWidget;
    public UILabel playerPriceLabel;
    public UISprite team1Flag;
    public UISprite team2Flag;
    public UILabel RankLabel;
    public UISlider staminaSlider;
    public UISlider powerSlider;
    public UISlider defenseSlider;
    public UISlider quicknessSlider;
    public UISlider passSlider;
    public UISlider kickSlider;
    public UILabel staminaVal;
    public UILabel powerVal;
    public UILabel defenseVal;
    public UILabel quicknessVal;
    public UILabel passVal;
    public UILabel kickVal;
    private int randonmAnimationCount;
    /// <summary>
    /// Set by updateEnemyPrice and read by buyButtonClicked.
    /// </summary>
    private int playerPrice;
    public AudioClip swipeSound;
    public GameObject nextButton;
    public GameObject PlayerChangeButtons;
    public Material opponentsShortsMaterial;
    public UILabel timeLabel;

    private void Awake()
    {
        GameConstants.loadMySelectedTeam();
        // The buy control starts hidden in every mode.
        buyButtonWidget.SetActive(false);
        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        if (GameConstants.mode == GameConstants.GameMode.CLASSIC)
        {
            PlayerChangeButtons.SetActive(true);
            playerNum = 8;
            team2Name.text = ControllerScript.getTeamNameInt(playerNum);
            // The displayed name becomes the localization key, then the current language is
            // reloaded so the label shows translated text; updateLanguage does the same after each
            // change.
            team2Name.GetComponent<UILocalize>().key = team2Name.text;
            Localization.LoadAndSelect(Localization.language);
            RankLabel.text = "" + playerNum;
            team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
            InstantiateEnemy();
        }
        else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
        {
            GoogleAnalyticsV4.instance.LogScreen("KO_MATCH_NUMBER_" + GameConstants.suddenDeathMatchNumber);
            PlayerChangeButtons.SetActive(false);
            // The opponent comes from ControllerScript.team2; the lines after copy it into
            // playerNum and set the same name and flag again.
            team2Name.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
            playerNum = ControllerScript.team2;
            team2Name.text = ControllerScript.getTeamNameInt(playerNum);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
            this.InstantiateEnemy();
        }
        else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP)
        {
            PlayerChangeButtons.SetActive(false);
            team2Name.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
            playerNum = ControllerScript.team2;
            team2Name.text = ControllerScript.getTeamNameInt(playerNum);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
            this.InstantiateEnemy();
            // Logs a screen name such as "WC_MATCH_NUMBER_2/3", with the group-stage total of 3
            // fixed in the string.
            GoogleAnalyticsV4.instance.LogScreen("WC_MATCH_NUMBER_" + GameConstants.wcMatchNumber + "/" + 3);
        }
        else if (GameConstants.mode == GameConstants.GameMode.LEAGUE)
        {
            GoogleAnalyticsV4.instance.LogScreen("LEAGUAE_MATCH_NUMBER_" + GameConstants.leaguaeMatchNumber);
            PlayerChangeButtons.SetActive(false);
            team2Name.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
            playerNum = ControllerScript.team2;
            team2Name.text = ControllerScript.getTeamNameInt(playerNum);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
            this.InstantiateEnemy();
        }
        // The player's team name also serves as its flag sprite name.
        team1Name.text = ControllerScript.team1Name;
        team1Flag.spriteName = ControllerScript.team1Name;
        // The time label starts at the stored factor. increaseTime and decreaseTime parse this
        // text back, so it must stay an integer string.
        timeLabel.text = ControllerScript.getGamePlayTimeFactor().ToString();
    }

    /// <summary>
    /// Updates labels and sliders only; nothing is spawned. The stat values come from the
    /// GameConstants ENEMY_* fields, not from playerNum, so they show whatever is currently loaded
    /// there. Sliders use value/100, so 70 becomes 0.7.
    /// </summary>
    private void InstantiateEnemy()
    {
        team2Name.text = ControllerScript.getTeamNameInt(playerNum);
        team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
        RankLabel.text = "" + playerNum;
        staminaVal.text = "" + GameConstants.ENEMY_SPEED_VALUE;
        powerVal.text = "" + GameConstants.ENEMY_ATTACK_VALUE;
        defenseVal.text = "" + GameConstants.ENEMY_DEFENCE_VALUE;
        quicknessVal.text = "" + GameConstants.ENEMY_QUICKNESS_VALUE;
        kickVal.text = "" + GameConstants.ENEMY_KICK_VALUE;
        staminaSlider.value = GameConstants.ENEMY_SPEED_VALUE/100;
        powerSlider.value = GameConstants.ENEMY_ATTACK_VALUE/100;
        defenseSlider.value = GameConstants.ENEMY_DEFENCE_VALUE/100;
        quicknessSlider.value = GameConstants.ENEMY_QUICKNESS_VALUE/100;
        kickSlider.value = GameConstants.ENEMY_KICK_VALUE/100;
    }

    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
    }

    /// <summary>
    /// Moves to the previous opponent, wrapping from 1 back to 8.
    /// </summary>
    public void buttonUpClicked()
    {
        if (this.playerNum > 1)
        {
            this.playerNum--;
            this.InstantiateEnemy();
            this.updateEnemyPrice();
            this.updateLanguage();
        }
        else
        {
            this.playerNum = 8;
            this.updateEnemyPrice();
            this.InstantiateEnemy();
            this.updateLanguage();
        }
        // Opponent 8 never shows the buy control; the others would show it when "Opponent_N" is
        // still locked.
        if (this.playerNum != 8)
        {
            if (GameConstants.isItemUnlocked("Opponent_" + this.playerNum))
            {
                this.buyButtonWidget.SetActive(false);
            }
            else
            {
                this.buyButtonWidget.SetActive(true);
            }
        }
        else
        {
            this.buyButtonWidget.SetActive(false);
        }
        // This hides the buy control whatever the branches above chose, so it ends hidden after
        // every change.
        this.buyButtonWidget.SetActive(false);
    }

    /// <summary>
    /// Moves to the next opponent, wrapping from 8 back to 1.
    /// </summary>
    public void buttonDownClicked()
    {
        if (this.playerNum < 8)
        {
            this.playerNum++;
            this.InstantiateEnemy();
            this.updateEnemyPrice();
            this.updateLanguage();
        }
        else
        {
            this.playerNum = 1;
            this.updateEnemyPrice();
            this.InstantiateEnemy();
            this.updateLanguage();
        }
        if (this.playerNum != 8)
        {
            if (GameConstants.isItemUnlocked("Opponent_" + this.playerNum))
            {
                this.buyButtonWidget.SetActive(false);
            }
            else
            {
                this.buyButtonWidget.SetActive(true);
            }
        }
        else
        {
            this.buyButtonWidget.SetActive(false);
        }
        // As in buttonUpClicked, the buy control ends hidden regardless of unlock state.
        this.buyButtonWidget.SetActive(false);
    }

    public void startMatchButtonClicked()
    {

        // The chosen opponent is written back to ControllerScript.team2 before the gameplay scene
        // loads. This menu's root is destroyed afterwards.
        ControllerScript.team2 = playerNum;
        ControllerScript.LoadGamePlayScene();
        Destroy(this.gameObject.transform.root.gameObject);
    }

    /// <summary>
    /// Rebuilds the menu that leads to this screen for the current mode, then destroys this menu's
    /// root.
    /// </summary>
    public void backButtonClicked()
    {
        if (GameConstants.mode == GameConstants.GameMode.CLASSIC)
        {
            Instantiate(Resources.Load("Menus/MainMenu"));
        }else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
        {
            Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        }else if (GameConstants.mode == GameConstants.GameMode.LEAGUE)
        {
            Instantiate(Resources.Load("Menus/LeaguaeLevelsMenu"));
        }else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP)
        {
            Instantiate(Resources.Load("Menus/wcGroupStage"));
        }
        Destroy(this.gameObject.transform.root.gameObject);
    }

    /// <summary>
    /// If coins cover playerPrice, deducts them, refreshes the header and unlocks "Opponent_N".
    /// Otherwise opens the insufficient-coins dialog with the shortfall: a price of 300 with 120
    /// coins gives neededCoins 180.
    /// </summary>
    public void buyButtonClicked()
    {
        if (GameConstants.getCoins() >= this.playerPrice)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - this.playerPrice);
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockItem("Opponent_" + this.playerNum);
            this.buyButtonWidget.SetActive(false);
        }
        else
        {
            GameConstants.neededCoins = this.playerPrice - GameConstants.getCoins();
            // Each failed purchase adds one subscription; the handler below removes itself on
            // confirm.
            InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
            InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
        }
    }

    private void AlertDialogConfirmButtonClicked()
    {
        InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }

    private void updateEnemyPrice()
    {
        // The price table is indexed directly by playerNum (1–8), so it needs at least 9 entries.
        this.playerPrice = itemsPriceMenu.unlockEnemyPrice[this.playerNum];
        this.playerPriceLabel.text = "" + this.playerPrice;
    }

    private void updateLanguage()
    {
        team2Name.GetComponent<UILocalize>().key = team2Name.text;
        Localization.LoadAndSelect(Localization.language);
    }

    /// <summary>
    /// Cycles the match-time factor upward through 1–5, wrapping 5 back to 1. Int32.Parse throws if
    /// the label text isn't an integer.
    /// </summary>
    public void increaseTime() {
        int current = Int32.Parse(this.timeLabel.text);
        if ( current < 5)
        {
            current++;
        }
        else
        {
            current = 1;
        }
        // The new factor is stored in ControllerScript first, then shown on the label.
        ControllerScript.setGamePlayTimeFactor(current);
        this.timeLabel.text = "" + current;
    }

    /// <summary>
    /// Cycles the factor downward, wrapping 1 back to 5, and stores it the same way.
    /// </summary>
    public void decreaseTime() {
        int current = Int32.Parse(this.timeLabel.text);
        if (current > 1)
        {
            current--;
        }
        else
        {
            current = 5;
        }
        ControllerScript.setGamePlayTimeFactor(current);
        this.timeLabel.text = "" + current;
    }
}
