using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	private LevelManager StartFight()
	{
		LevelManager levelManager = FightScene.Build();
		EngineHost.Step();
		Assert.True(EngineHost.RunUntil(() => levelManager.HUD.activeSelf, 30f));
		return levelManager;
	}

	[Fact]
	public void WarmUpLeadsIntoRoundOne()
	{
		LevelManager levelManager = FightScene.Build();
		EngineHost.Run(12f);
		Assert.Contains("focusEnemyPlayer", EngineHost.log);
		Assert.False(levelManager.HUD.activeSelf);
		Assert.Equal(playerCombat.playerState.WARM_UP, playerCombat.playerCurrentState);
		EngineHost.Run(10f);
		Assert.True(levelManager.HUD.activeSelf);
		Assert.Equal(AiScript.enemyState.idle, AiScript.enemyCurrentState);
		Assert.Equal(1, levelManager.currentRound);
		Assert.True(levelManager.currentSecond < GameConstants.totTime);
	}
}
