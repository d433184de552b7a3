/*
 * Loads the Loading level and advances the engine clock to check that the first block swells
 * before the second, and that MainMenu replaces Loading between 4.9 and 5.1 seconds.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : SceneTest {
	[Fact]
	public void J1_BlocksPulseInTurnThenMainMenuLoads() {
		Engine.Load("Loading");
		Transform blocks = GameObject.Find("LoadingBlocks").transform;
		Engine.Run(0.6f);
		Assert.True(blocks.GetChild(0).localScale.x > 1.05f);
		Assert.True(blocks.GetChild(1).localScale.x < 1.05f);
		Engine.Run(0.5f);
		Assert.True(blocks.GetChild(1).localScale.x > 1.05f);
		Engine.Run(3.8f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
