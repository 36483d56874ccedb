/*
 * Turns presses and releases on a left and a right on-screen control into punches for the object
 * tagged "MyPlayer". Each release compares the pointer's vertical screen position against the one
 * stored at the matching press: a rise of more than 10 pixels picks an uppercut, anything else
 * picks a jab (left) or cross (right). Every punch is dropped unless playerCombat reports it can
 * act and none of the four punch clips is playing. In tutorial mode a successful punch also sends
 * a message to this GameObject. The left and right sides share one pair of position fields, so
 * each release assumes its own press came last.
 */
using UnityEngine;

public class ActionSwipeListener : MonoBehaviour {

    private playerCombat playerCombatScript;

    public int clickCount;
    public Vector3 initialPosition;
    public Vector3 finalPosition;
    public float swipeDistance;
    public bool hasTouched;
    public bool leftShield;
    public bool rightShield;
   
	void Start () 
    {
        // Start needs a tagged object carrying playerCombat in the scene, because every attack
        // method reads this reference.
        playerCombatScript = GameObject.FindGameObjectWithTag("MyPlayer").GetComponent<playerCombat>();
	}

	// Update is called once per frame
	void Update () 
    {
	}

    public void AttackJab()
    {
        if (playerCombatScript.canAct) {
            // A punch request made while another punch clip is playing is discarded, not queued.
            if (!isPlayingPunchAnimation()) {
                playerCombatScript.CallAttack("jab");
                if(GameConstants.mode == GameConstants.GameMode.TUTORIAL){
                    // SendMessage only reaches components on this same GameObject, where the
                    // tutorial logic must listen for these method names.
                    SendMessage("jabPerformed");
                }
            } else { }
        } else { }
    }

    public void AttackCross() 
    {
        if (playerCombatScript.canAct) {
            if (!isPlayingPunchAnimation()) {
                playerCombatScript.CallAttack("cross");
                if(GameConstants.mode == GameConstants.GameMode.TUTORIAL){
                    SendMessage("crossPerformed");
                }
            } else { }
        } else { }
    }

    public void AttackUpperCutLeft() 
    {
        if (playerCombatScript.canAct) {
            if (!isPlayingPunchAnimation()) {
                playerCombatScript.CallAttack("uppercutleft");
                if(GameConstants.mode == GameConstants.GameMode.TUTORIAL){
                    SendMessage("upperCutLeftPerformed");
                }
            } else { }
        } else { }
    }

    public void AttackUpperCutRight()
    {
        if (playerCombatScript.canAct) {
            if (!isPlayingPunchAnimation()) {
                playerCombatScript.CallAttack("uppercutright");
                if(GameConstants.mode == GameConstants.GameMode.TUTORIAL){
                    SendMessage("upperCutRightPerformed");
                }
            } else { }
        } else { }
    }

    public void rightAttackPressed(){
        initialPosition = Input.mousePosition;
        rightShield = true;
    }

    public void rightAttackReleased(){
        finalPosition = Input.mousePosition;
        rightShield = false;
       
        AttackDecisionRight();
    }

    public void AttackDecisionRight()
    {
        // Input.mousePosition is in pixels with y growing upward. For example, a press at y=100
        // and a release at y=115 gives 15, an uppercut; a release at 105 or any downward drag
        // gives a cross.
        swipeDistance = finalPosition.y - initialPosition.y;
        if (swipeDistance > 10)
        {
            AttackUpperCutRight();
        }
        else
        {
            AttackCross();
        }
    }

    public void leftAttackPressed()
    {
        // Shared with the right side, so a left press followed by a right release measures across
        // both controls.
        initialPosition = Input.mousePosition;
        leftShield = true;
    }

    public void leftAttackReleased()
    {
        finalPosition = Input.mousePosition;
        leftShield = false;
        AttackDecisionLeft();
    }

    public void AttackDecisionLeft()
    {
        swipeDistance = finalPosition.y - initialPosition.y;
        if (swipeDistance > 10)
        {
            print("Upper LeftCut");
            AttackUpperCutLeft();
        }
        else
        {
            AttackJab();
        }
    }

    public void AttackCovered()
    {
        // Unlike the punches, covering skips the canAct and animation checks.
        playerCombatScript.CallAttack("cubrirse");
    }

    public bool isPlayingPunchAnimation(){
        Animation animation = playerCombatScript.gameObject.GetComponent<Animation>();
        // Only these four clip names count as punches, matching the names passed to CallAttack
        // above.
        return animation.IsPlaying("jab") || animation.IsPlaying("cross") || animation.IsPlaying("uppercutleft") || animation.IsPlaying("uppercutright");
    }
    
}
