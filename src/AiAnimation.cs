/*
 * Drives a fighter's legacy Animation and AudioSource for every combat and non-combat state. Start
 * sets clip speeds, raises punches, hit reactions and dodges to layer 1 and covering to layer 2,
 * and makes those reactions additive so they blend over the base idle or walk clips instead of
 * replacing them. Incoming hits arrive through Impact, which stores the punch type and calls
 * ImpactAnimation 0.2 seconds later to play a sound, a reaction clip and a blood prefab. Block
 * plays a dodge instead. Dead sets a flag that stops later Impact and Block calls from reacting.
 */
using UnityEngine;

public class AiAnimation : MonoBehaviour {

    private bool isDead = false;
    public bool walking = false;
    private string impactType;
    private GameObject blood;
    public AudioClip attackDodged;   
    public AudioClip recievedLeftPunch;   
    public AudioClip recievedRightPunch;   
	public void Start () 
    {
        // Every clip named here must exist on the Animation, since each lookup is used without a
        // check. A speed of 2 plays a clip at twice its authored rate.
        GetComponent<Animation>()["avanzar"].speed = 1f;
        GetComponent<Animation>()["caminar_adelante"].speed = 2f;
        GetComponent<Animation>()["caminar_atras"].speed = 2f;
        GetComponent<Animation>()["caminar_derecha"].speed = 2;
        GetComponent<Animation>()["caminar_izquierda"].speed = 2;
        GetComponent<Animation>()["cubrirse"].speed = 2;
        GetComponent<Animation>()["descubrirse"].speed = 2;
        GetComponent<Animation>()["idle"].speed = 1;
        GetComponent<Animation>()["recieving_UpperCutRight"].speed = 3;
        GetComponent<Animation>()["recieving_Cross"].speed = 3;
        GetComponent<Animation>()["recieving_Jab"].speed = 3;
        GetComponent<Animation>()["muerte"].speed = 1;
        GetComponent<Animation>()["uppercutleft"].speed = 1;
        GetComponent<Animation>()["uppercutright"].speed = 1;
        GetComponent<Animation>()["jab"].speed = 1;
        GetComponent<Animation>()["cross"].speed = 1;
        GetComponent<Animation>()["recieving_UpperCutLeft"].speed = 3;
        GetComponent<Animation>()["recieving_UpperCutLeft_Hard"].speed = 3;
        GetComponent<Animation>()["dodge_cross"].speed = 2;
        GetComponent<Animation>()["dodge_jab"].speed = 2;
        GetComponent<Animation>()["Dodge_backward"].speed = 1;
        GetComponent<Animation>()["DodgeDown"].speed = 2;
        // Legacy Animation gives higher layers precedence, so punches on layer 1 override idle and
        // walking on layer 0, and covering on layer 2 sits above both.
        GetComponent<Animation>()["jab"].layer = 1;
        GetComponent<Animation>()["cross"].layer = 1; 
        GetComponent<Animation>()["uppercutleft"].layer = 1;
        GetComponent<Animation>()["uppercutright"].layer = 1;
        GetComponent<Animation>()["cubrirse"].layer = 2;
        // Additive blending adds the cover pose on top of whatever lower layers are playing, so
        // the fighter can cover while idling or punching.
        GetComponent<Animation>()["cubrirse"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["descubrirse"].layer = 2;
        GetComponent<Animation>()["descubrirse"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["recieving_Cross"].layer = 1;
        GetComponent<Animation>()["recieving_Cross"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["recieving_Jab"].layer = 1;
        GetComponent<Animation>()["recieving_Jab"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["recieving_UpperCutRight"].layer = 1;
        GetComponent<Animation>()["recieving_UpperCutRight"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["recieving_UpperCutLeft"].layer = 1;
        GetComponent<Animation>()["recieving_UpperCutLeft"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["recieving_UpperCutLeft_Hard"].layer = 1;
        GetComponent<Animation>()["recieving_UpperCutLeft_Hard"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["dodge_cross"].layer = 1;
        GetComponent<Animation>()["dodge_cross"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["dodge_jab"].layer = 1;
        GetComponent<Animation>()["dodge_jab"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["DodgeDown"].layer = 1;
        GetComponent<Animation>()["DodgeDown"].blendMode = AnimationBlendMode.Additive;
        GetComponent<Animation>()["Dodge_backward"].layer = 1;
        GetComponent<Animation>()["Dodge_backward"].blendMode = AnimationBlendMode.Additive;
	}
	
	public void Update () 
    {
	}

    public void playDeathAnimation(){
        // Requires an object tagged "SoundEffectManager" with a playPlayerDeathSound receiver.
        // Disabling the component does not stop other scripts from calling its public methods.
        GetComponent<Animation>().CrossFade("muerte", .1f);
        GameObject.FindGameObjectWithTag("SoundEffectManager").SendMessage("playPlayerDeathSound");
        this.enabled = false;
    }

    public void playNonCombatAnimations(){
        // The walking flag is set from outside. A negative z velocity plays "avanzar" and a
        // positive one plays "caminar_atras"; while walking with zero z velocity neither branch
        // runs, so the current clip keeps playing.
        if(walking){
            CharacterController controller = GetComponent<CharacterController>();
            if(controller.velocity.z < 0){
                GetComponent<Animation>().CrossFade("avanzar", .1f);
            }else if(controller.velocity.z > 0){
                GetComponent<Animation>().CrossFade("caminar_atras", .1f);
            }
        }else{
            playIdleAnimation();
        }
    }

    public void playRoundBreakAnimation(){
		// These state methods can be called every frame; the guard keeps the clip from restarting
		// each call. Play switches instantly, while the warm-up uses a 0.1 second cross-fade.
		if (GetComponent<Animation>().IsPlaying("stepBack")) {
		} else {
			GetComponent<Animation>().Play("stepBack");
		}
    }

    public void playWarmUpAnimation(){
        if (GetComponent<Animation>().IsPlaying("warming_up")) {
		} else {
			GetComponent<Animation>().CrossFade("warming_up", .1f);
		}
    }

    public void playRoundVictoryAnimation(){
		if (GetComponent<Animation>().IsPlaying("round_victory")) {
		} else {
			GetComponent<Animation>().Play("round_victory");
		}
    }

    public void playRoundDefeatAnimation(){
		if (GetComponent<Animation>().IsPlaying("round_defeated")) {
		} else {
			GetComponent<Animation>().Play("round_defeated");
		}
    }

    public void playIdleAnimation(){
        if (GetComponent<Animation>().IsPlaying("idle") ||  GetComponent<Animation>().IsPlaying("idle_1") || GetComponent<Animation>().IsPlaying("idle_2")) {
		} else {
            // The integer overload of Random.Range excludes the upper bound, so i is 0, 1 or 2,
            // each about a third of the time.
            int i = Random.Range (0, 3);
            if(i == 0){
                GetComponent<Animation>().CrossFade("idle", .1f);
             }else if(i == 1){
                GetComponent<Animation>().CrossFade("idle_1", .1f);
             }else {
                GetComponent<Animation>().CrossFade("idle_2", .1f);
            }
		}
    }

	public void Hit(string attackType) {
        // The attack type string is used directly as a clip name, so callers must pass names such
        // as "jab" or "cross". PlayNow starts the queued copy at once.
        GetComponent<Animation>().CrossFadeQueued(attackType, 0.1f, QueueMode.PlayNow);
	}

	public void Impact(string hitType) {
        // The type is kept in a field because Invoke cannot pass arguments. A second Impact within
        // 0.2 seconds overwrites it, so both delayed calls then react to the later type.
        impactType = hitType;

        if(!isDead){
            // Invoke finds the method by its name string, so renaming ImpactAnimation breaks this
            // call without a compile error.
            Invoke("ImpactAnimation", 0.2f);
        }
	}

	public void ImpactAnimation() {
		// A type that matches none of the four strings plays no sound or reaction, but the blood
		// prefab below is still spawned.
		if(impactType == "jab"){
            if(GameConstants.isSoundOn()) {
               GetComponent<AudioSource>().PlayOneShot(recievedLeftPunch);
            }
			GetComponent<Animation>().CrossFadeQueued("recieving_Jab", 0.5f, QueueMode.PlayNow);
		}
		if(impactType == "cross"){
            if(GameConstants.isSoundOn()) {
               GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
            }
            GetComponent<Animation>().CrossFadeQueued("recieving_Cross", 0.5f, QueueMode.PlayNow);
		}
		if(impactType == "uppercutleft"){
            if(GameConstants.isSoundOn()) {
               GetComponent<AudioSource>().PlayOneShot(recievedLeftPunch);
            }
			// Random.Range(1, 5) yields 1 to 4, and only 3 is divisible by 3, so the hard reaction
			// plays about one time in four.
			int i = Random.Range(1, 5);
			if (i%3!=0) 
			{
				GetComponent<Animation>().CrossFadeQueued("recieving_UpperCutLeft", 0.1f, QueueMode.PlayNow);
			}
			else
			{
				GetComponent<Animation>().CrossFadeQueued("recieving_UpperCutLeft_Hard", 0.1f, QueueMode.PlayNow);
			}

		}
		if(impactType == "uppercutright"){
            if(GameConstants.isSoundOn()) {
               GetComponent<AudioSource>().PlayOneShot(recievedRightPunch);
            }
            GetComponent<Animation>().CrossFadeQueued("recieving_UpperCutRight", 0.1f, QueueMode.PlayNow);
        }

        // A new blood object is created for each impact and is not destroyed here; it is placed 2
        // units above this fighter's origin.
        blood = Instantiate (Resources.Load("Prefabs/BloodStains")) as GameObject;

        blood.transform.position = new Vector3 (transform.position.x ,transform.position.y + 2,transform.position.z);
    }

    public void Block(string hitType) {   
        if(!isDead){
           // The dodge sound plays for any hit type while alive, even one that matches no dodge
           // clip below.
           if (GameConstants.isSoundOn())
           {
            GetComponent<AudioSource>().PlayOneShot(attackDodged);
           } 
            if(hitType == "jab"){
               GetComponent<Animation>().CrossFadeQueued("dodge_jab", 0.4f, QueueMode.PlayNow);
            }
            if(hitType == "cross"){
               GetComponent<Animation>().CrossFadeQueued("dodge_cross", 0.1f, QueueMode.PlayNow);
            }
            if(hitType == "uppercutleft"){
               GetComponent<Animation>().CrossFadeQueued("Dodge_backward", 0.1f, QueueMode.PlayNow);
            }
            if(hitType == "uppercutright"){
               GetComponent<Animation>().CrossFadeQueued("Dodge_backward", 0.1f, QueueMode.PlayNow);
            }
        }
    }

    public void playVictoryAnimation(){
        // Stopping everything first ends layered punches or reactions that would otherwise keep
        // blending over the victory clip.
        GetComponent<Animation>().Stop();
        GetComponent<Animation>().CrossFadeQueued("victory", 0.1f, QueueMode.PlayNow);
    }

	public void Covered() 
	{
        GetComponent<Animation>().CrossFade("cubrirse", 0.5f);
	}

	public void Uncovered() 
	{
        GetComponent<Animation>().CrossFade("descubrirse", 0.5f);
	}

	public void Dead()
	{
		// This only sets the flag and plays nothing; playDeathAnimation is a separate call. An
		// ImpactAnimation already scheduled by Invoke still runs after this.
		isDead = true;
	}
}
