/*
 * Assembles the match in a fixed order: scene load, menu prefab factories, tagged placeholder
 * objects, the two fighters, the HUD and a game-control object, then the LevelManager, which is
 * filled in last. Fighter is the shared helper that gives each fighter its tag and its named
 * animation clips.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the fight scene ("Boxing_Match") from the game's classes, as the Unity editor's scene
/// and prefabs would: the fighters with their clips, the HUD with the punch buttons, the tagged
/// sound and HUD objects that LevelManager messages, and the LevelManager itself.
/// </summary>
public static class FightScene
{
	private static readonly string[] playerClips = { "idle", "jab", "cross", "uppercutleft", "uppercutright", "cubrirse" };

	private static readonly string[] enemyClips = {
		"avanzar", "caminar_adelante", "caminar_atras", "caminar_derecha", "caminar_izquierda", "cubrirse", "descubrirse",
		"idle", "idle_1", "idle_2", "recieving_UpperCutRight", "recieving_Cross", "recieving_Jab", "muerte", "uppercutleft",
		"uppercutright", "jab", "cross", "recieving_UpperCutLeft", "recieving_UpperCutLeft_Hard", "dodge_cross", "dodge_jab",
		"Dodge_backward", "DodgeDown", "stepBack", "warming_up", "victory"
	};

	public static LevelManager Build ()
	{
		Application.LoadLevel ("Boxing_Match");
		// Both menu paths are mapped to factories that build a new object with the named
		// component; the warm-up menu's object also gets an AudioSource.
		EngineHost.SetPrefab ("Menus/WarmUpPlayersMenu", () => EngineHost.Create<WarmUpPlayersMenuManager> ("WarmUpPlayersMenu", typeof(AudioSource)).gameObject);
		EngineHost.SetPrefab ("Menus/TutorialMenu", () => EngineHost.Create<ActionSwipeListener> ("TutorialMenu").gameObject);
		foreach (string tag in new[] { "BGMController", "SoundEffectManager", "HUDMenuListener" })
			new GameObject (tag).tag = tag;
		// The player is built around playerCombat with status, movement and animation parts; the
		// opponent is built around AiAnimation with a CharacterController, an AudioSource and
		// AiScript, whose Update drives that AiAnimation.
		GameObject player = Fighter<playerCombat> ("Player", "MyPlayer", playerClips, typeof(playerStatus), typeof(playerMovement), typeof(playerAnimation));
		GameObject enemy = Fighter<AiAnimation> ("Opponent", "OponentTeam", enemyClips, typeof(CharacterController), typeof(AudioSource), typeof(AiScript));
		GameObject hud = new GameObject ("HUD");
		hud.AddComponent<ActionSwipeListener> ();
		// Two team-name labels become children of the HUD, each with its own UILabel and
		// HudScript.
		foreach (string label in new[] { "Team1Name", "Team2Name" }) {
			GameObject name = new GameObject (label);
			name.transform.parent = hud.transform;
			name.AddComponent<UILabel> ();
			name.AddComponent<HudScript> ();
		}
		new GameObject ("GameControl").AddComponent<GameControlScript> ();
		GameObject manager = new GameObject ("LevelManager") { tag = "LevelManager" };
		// The LevelManager object stays inactive until player, enemy and HUD are assigned and
		// EngineHost.Wire has run. In Unity, a component on an inactive object gets Awake and
		// OnEnable only when the object is activated.
		manager.SetActive (false);
		manager.AddComponent<AudioSource> ();
		LevelManager levelManager = manager.AddComponent<LevelManager> ();
		levelManager.player = player;
		levelManager.enemy = enemy;
		levelManager.HUD = hud;
		EngineHost.Wire (levelManager);
		manager.SetActive (true);
		return levelManager;
	}

	/// <summary>
	/// T is created as the main component together with the extra parts. The clips are added by
	/// name, each with the same 0.4f value, so that CrossFade and IsPlaying calls elsewhere can
	/// find them.
	/// </summary>
	private static GameObject Fighter<T> (string name, string tag, string[] clips, params Type[] parts) where T : Component, new()
	{
		GameObject fighter = EngineHost.Create<T> (name, parts).gameObject;
		fighter.tag = tag;
		Animation animation = fighter.AddComponent<Animation> ();
		foreach (string clip in clips)
			animation.AddClip (clip, 0.4f);
		return fighter;
	}
}
