/*
 * Drives the main menu of the example scene with Step lines for clicks and pointer moves and with
 * GameLogic.DO's win and lose, then checks the loaded roots, lives shown, the menu's activeSelf
 * and the life bar's camera.
 */
using UnityEngine;
using Xunit;

// The main menu, level progression and lives, through GameLogic as the example's scene joins it.
public class MenuTests : SceneTest {

	[Fact]
	public void BeginLoadsBridgeHidesTheMenuAndShowsTheLifeBar() {
		Assert.True(gameLogic.menuRoot.activeSelf);
		// Begin is 4 wide at x = 0, spanning -2 to 2, so a click at x = 5 misses it and must load
		// nothing.
		Run(2, "click 5 0");
		Assert.Null(GameObject.Find("bridge"));
		Assert.True(gameLogic.menuRoot.activeSelf);
		Assert.NotNull(Begin());
		Assert.False(gameLogic.menuRoot.activeSelf);
		Assert.True(gameLogic.lifeBarcontrol.camera.enabled);
		Assert.Equal(3, iconsShown);
	}

	[Fact]
	public void HoverTurnsBeginRedUntilThePointerIsOnAnotherCollider() {
		Material begin = gameLogic.menuRoot.transform.GetChild(0).renderer.material;
		Color own = begin.color;
		Add("Other", gameLogic.menuRoot, 5, 0).AddComponent<Collider>();
		Run(1, "mouse 0 0");
		Assert.Equal(Color.red, begin.color);
		// The ray at x = 5 meets Other and not Begin, so Begin must get its own color back.
		Run(1, "mouse 5 0");
		Assert.Equal(own, begin.color);
	}

	[Fact]
	public void ClickOnALooseClickableCostsALifeAndReloadsTheLevel() {
		GameObject bridge = Begin();
		GameObject trap = Add("Trap", bridge, 6, 0);
		trap.AddComponent<Collider>();
		trap.AddComponent<looseClickable>().theCam = GameObject.Find("Main Camera").GetComponent<Camera>();
		Run(1, "click 6 0");
		Assert.Equal(2, iconsShown);
		Assert.False(bridge);
		Assert.NotNull(GameObject.Find("bridge"));
	}

	[Fact]
	public void WinningEachLevelLoadsTheNextUntilTheMenuWithThreeLivesAgain() {
		Begin();
		GameLogic.DO.lose();
		Run(10);
		GameObject level = GameObject.Find("bridge");
		// Each Win must destroy the previous root and load the next in this order; the fifth must
		// log YOU WIN!!!, show the menu and turn off the life bar's camera.
		foreach (string next in new[] { "bridge_op", "collect", "stairs", "stairs_op" }) {
			Win();
			Assert.False(level);
			level = GameObject.Find(next);
			Assert.NotNull(level);
		}
		Win();
		Assert.False(level);
		Assert.Contains("YOU WIN!!!", log.ToString());
		Assert.False(gameLogic.lifeBarcontrol.camera.enabled);
		Assert.True(gameLogic.menuRoot.activeSelf);
		Assert.NotNull(Begin());
		Assert.Equal(3, iconsShown);
		GameLogic.DO.lose();
		Assert.Equal(2, iconsShown);
	}

	[Fact]
	public void EachLoseCostsALifeAndTheThirdEndsTheGame() {
		GameObject level = Begin();
		for (int lost = 1; lost <= 2; lost++) {
			GameLogic.DO.lose();
			Run(10);
			Assert.Equal(3 - lost, iconsShown);
			Assert.False(level);
			level = GameObject.Find("bridge");
			Assert.NotNull(level);
		}
		// The third lose must end the game within one frame instead of reloading bridge, and a new
		// Begin must give three lives again.
		GameLogic.DO.lose();
		Run(1);
		Assert.Contains("Game Over", log.ToString());
		Assert.False(level);
		Assert.True(gameLogic.menuRoot.activeSelf);
		Assert.False(gameLogic.lifeBarcontrol.camera.enabled);
		Begin();
		Assert.Equal(3, iconsShown);
		GameLogic.DO.lose();
		Assert.Equal(2, iconsShown);
	}
}
