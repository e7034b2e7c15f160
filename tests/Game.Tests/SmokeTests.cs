using UnityEngine;
using Xunit;

public class SmokeTests : GameTest
{
	[Fact]
	public void FirstStartShowsLoadingThenMenuAndPlayOpensMapTab()
	{
		Start("UI2");
		Assert.True(Shown("Loading/LoadingUI"));
		Wait(6);
		Assert.True(Shown("Menu/MenuUI"));
		Click("Play");
		Assert.Equal(GameState.MAP, GameR.gameState);
		Start("UI2");
		Assert.True(Shown("Loading/LoadingUI"));
		Assert.Empty(Host.Errors);
	}
}
