/*
 * Checks the football scene scripts: the score label, the area that sends a stray keeper home, the
 * match camera, the follow camera, the testing hot keys and the dancers. Objects the scripts look
 * up are made with Tagged, a named and tagged object at a given position. Near compares positions
 * within 0.01 and shows both values on failure. Each test sets fields or tags, steps or runs the
 * engine, then reads positions, angles or active flags.
 */
using UnityEngine;
using Xunit;

public class FootballTests : GameTest
{
	private static GameObject Tagged(string tag, Vector3 position)
	{
		GameObject go = new GameObject(tag) { tag = tag };
		go.transform.position = position;
		return go;
	}

	private static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);
	}

	[Fact]
	public void ScoreHudWritesTheScoreEveryFrame()
	{
		CoreGame game = Make<CoreGame>();
		ScoreHUD score = Make<ScoreHUD>(typeof(UILabel));
		// The label is rewritten from the live score on each step, so changing only the visiting
		// score shows after the next step.
		game.score_local = 2;
		game.score_visiting = 1;
		EngineHost.Step();
		Assert.Equal("2 - 1", score.GetComponent<UILabel>().text);
		game.score_visiting = 3;
		EngineHost.Step();
		Assert.Equal("2 - 3", score.GetComponent<UILabel>().text);
	}

	[Fact]
	public void AreaSendsAStrayKeeperHomeUnlessItIsFlying()
	{
		Make<CoreGame>();
		Area area = Make<Area>();
		GoalKeeper keeper = area.goalkeeper;
		// The spot where the keeper stands at the first step, z 2, is where it is sent back to.
		// Lifted to y 1 it is left alone. On the ground at z 10 it walks back 3 units in 1 s to
		// about z 7, then reaches z 2 within 2 s more.
		keeper.transform.position = new Vector3(0, 0, 2);
		EngineHost.Step();
		keeper.transform.position = new Vector3(0, 1, 10);
		EngineHost.Run(1f);
		Near(new Vector3(0, 1, 10), keeper.transform.position);
		keeper.transform.position = new Vector3(0, 0, 10);
		EngineHost.Run(1f);
		Assert.InRange(keeper.transform.position.z, 6.9f, 7.1f);
		EngineHost.Run(2f);
		Near(new Vector3(0, 0, 2), keeper.transform.position);
	}

	[Fact]
	public void CameraFramesWhatTheMatchStateAsks()
	{
		// Both times the camera starts at the origin and ends 7 units along the line to its goal.
		// That goal is the owner at 10 units, or the target at 100 units when there is no owner,
		// so the move is not a fixed fraction of the distance.
		GameObject camera1 = Tagged("Camera1", Vector3.zero);
		GameObject camera2 = Tagged("Camera2", Vector3.zero);
		Camera_Script camera = Make<Camera_Script>(typeof(CoreGame));
		CoreGame game = camera.GetComponent<CoreGame>();
		camera.sphere.owner = Tagged("owner", new Vector3(10, 0, 0));
		camera.target.position = new Vector3(0, 0, 100);
		game.state = CoreGame.InGameState.PLAYING;
		EngineHost.Step();
		Near(new Vector3(7, 0, 0), camera.transform.position);
		Assert.InRange(camera.transform.eulerAngles.y, 89.9f, 90.1f);
		camera.sphere.owner = null;
		camera.transform.position = Vector3.zero;
		EngineHost.Step();
		Near(new Vector3(0, 0, 7), camera.transform.position);

		// The throw-in, corner and goal shots are each checked after one step, starting from where
		// the previous shot left the camera. The goal shot is given an ownHead object at height 2.
		game.candidateToThrowIn = Tagged("taker", Vector3.zero);
		game.state = CoreGame.InGameState.THROW_IN_DOING;
		EngineHost.Step();
		Near(new Vector3(0, 3, -10), camera.transform.position);
		game.state = CoreGame.InGameState.CORNER_CHASING;
		EngineHost.Step();
		Near(new Vector3(0, 2.3f, -6.5f), camera.transform.position);
		Tagged("ownHead", new Vector3(0, 2, 0));
		game.state = CoreGame.InGameState.GOAL;
		EngineHost.Step();
		Near(new Vector3(0, 3, -3), camera.transform.position);
		// A PlayerTeam1 object at x -5 turns the camera to a yaw of 270, facing along -x.
		Tagged("PlayerTeam1", new Vector3(-5, 3, -3));
		game.state = CoreGame.InGameState.START_TIME;
		EngineHost.Step();
		Assert.InRange(camera.transform.eulerAngles.y, 269.9f, 270.1f);

		// The sign of the ball's fVertical picks which camera stays on: positive keeps Camera1 and
		// negative keeps Camera2.
		camera.ball.fVertical = 1;
		camera.SendMessage("OnOffCamera");
		Assert.Equal((true, false), (camera1.activeSelf, camera2.activeSelf));
		camera.ball.fVertical = -1;
		camera.SendMessage("OnOffCamera");
		Assert.Equal((false, true), (camera1.activeSelf, camera2.activeSelf));
	}

	[Fact]
	public void SmoothFollowTrailsTheShadowBall()
	{
		// The shadow ball at (4, 0, 4) is turned 90 degrees, so its forward is +x. After 4 s the
		// camera sits 10 units behind it along -x and 5 up, at (-6, 5, 4). After one step it is
		// still above 18, so the drop from 20 is smoothed.
		Tagged("ShadowBall", new Vector3(4, 0, 4)).transform.rotation = Quaternion.Euler(0, 90, 0);
		SmoothFollow follow = Make<SmoothFollow>();
		follow.transform.position = new Vector3(4, 20, -6);
		EngineHost.Step();
		Assert.True(follow.transform.position.y > 18);
		EngineHost.Run(4f);
		Near(new Vector3(-6, 5, 4), follow.transform.position);
	}

	[Fact]
	public void TestingKeysHideShowKeepersAndSetTheClock()
	{
		GameObject keeper = Tagged("GoalKeeper", Vector3.zero);
		GameObject opponent = Tagged("GoalKeeper_Opponent", Vector3.zero);
		Testing testing = Make<Testing>();
		EngineHost.Step();
		// A hides both keepers. S shows them again, and D sets the match clock to the expected
		// 2700 in the same step.
		EngineHost.PressKey(KeyCode.A);
		EngineHost.Step();
		Assert.Equal((false, false), (keeper.activeSelf, opponent.activeSelf));
		EngineHost.PressKey(KeyCode.S);
		EngineHost.PressKey(KeyCode.D);
		EngineHost.Step();
		Assert.Equal((true, true, 2700f), (keeper.activeSelf, opponent.activeSelf, testing.coreGame.scorerTime.timeMatch));
	}

	[Fact]
	public void DancersAllDanceTheSameDance()
	{
		GameObject stage = new GameObject("stage");
		// The stage stays inactive until the manager is added, with all three girls and their
		// clips already in place.
		stage.SetActive(false);
		for (int i = 0; i < 3; i++) {
			GameObject girl = new GameObject("girl");
			girl.transform.parent = stage.transform;
			Animation dance = girl.AddComponent<Animation>();
			for (int n = 1; n <= 3; n++)
				dance.AddClip("dance_" + n, 5f);
		}
		stage.AddComponent<DancingGirlsManager>();
		stage.SetActive(true);
		// Each girl's playing clip must be non-null and equal to the first girl's, so all of them
		// play the same one of the three dances.
		foreach (Animation dance in stage.GetComponentsInChildren<Animation>()) {
			string playing = System.Array.Find(new[] { "dance_1", "dance_2", "dance_3" }, dance.IsPlaying);
			Assert.Equal(System.Array.Find(new[] { "dance_1", "dance_2", "dance_3" }, stage.transform.GetChild(0).GetComponent<Animation>().IsPlaying), playing);
			Assert.NotNull(playing);
		}
	}
}
