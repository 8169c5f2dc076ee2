/*
 * Builds pieces of each level under a loaded level root with the SceneTest helpers, then runs
 * frames through MainScene.Step and checks the scripts by their effects on bodies, lives shown and
 * level roots. Bodies get a SphereCollider of radius 0.5 and triggers a unit box, so a body and a
 * trigger overlap once their x positions are less than 1 apart. Each Win moves on one level, so
 * two wins reach collect.
 */
using UnityEngine;
using Xunit;

// The level scripts, built under the level's root as the scene would hold them.
public class LevelTests : SceneTest {

	// Bridge: the player with Movement, and the goal's WinTrigger at x aimed at it.
	static Rigidbody Bridge(float x) {
		GameObject bridge = Begin();
		Rigidbody player = Body("Player", bridge, 0, 0);
		player.gameObject.AddComponent<Movement>();
		Trigger(bridge, x).AddComponent<WinTrigger>().target = player.gameObject;
		return player;
	}

	static void Ground(GameObject level) {
		// The ground is 100 wide with its top at y = -0.5, so a body at y = 0 is 1 above its
		// centre, equal to the summed half heights 0.5 + 0.5, and Overlap, which needs less, never
		// reports them touching.
		Add("Ground", level, 0, -1).AddComponent<Collider>().transform.localScale = new Vector3(100, 1, 1);
	}

	[Fact]
	public void MovementPushesSidewaysAndJumpsOnlyFromTheGround() {
		GameObject bridge = Begin();
		Rigidbody player = Body("Player", bridge, 0, 0);
		player.gameObject.AddComponent<Movement>();
		Run(10, "D");
		Assert.True(player.velocity.x > 0);
		Run(20, "A");
		Assert.True(player.velocity.x < 0);
		Run(1, "W");
		Assert.Equal(0, player.velocity.y);
		Ground(bridge);
		Run(1, "Space");
		Assert.True(player.velocity.y > 0);
	}

	[Fact]
	public void ReachingTheGoalWinsAfterAPauseAndAFallCostsALife() {
		Rigidbody player = Bridge(3);
		// With the trigger at x = 3, the first frame with x > 2 is the first in which the player
		// and the trigger overlap, since Touch runs after the move in that same frame.
		RunUntil(() => player.transform.position.x > 2, "D");
		// The next root must not appear within 44 frames of reaching the goal but must by frame
		// 46, about 0.75 s at 60 frames a second.
		Run(44);
		Assert.Null(GameObject.Find("bridge_op"));
		Run(2);
		Assert.NotNull(GameObject.Find("bridge_op"));
		Assert.Contains(((Recorder)gameLogic.currentRecord).instructionList, step => step.instruction == "D");
		Run(10);
		GameObject op = GameObject.Find("bridge_op"), faller = Add("Faller", op, 0, -30);
		// The faller has no collider and lies 30 below the trigger, so no trigger call can reach
		// it, yet one frame must destroy it and take a life.
		Trigger(op, 3).AddComponent<WinTrigger>().target = faller;
		Run(1);
		Assert.False(faller);
		Assert.Equal(2, iconsShown);
	}

	[Fact]
	public void TheGhostReplaysTheKeysHeldInBridge() {
		Rigidbody player = Bridge(2);
		Ground(GameObject.Find("bridge"));
		Run(30, "D");
		float speed = player.velocity.x;
		Run(5, "W");
		RunUntil(() => GameObject.Find("bridge_op"));
		Rigidbody ghost = Body("Ghost", GameObject.Find("bridge_op"), 0, 0);
		ghost.gameObject.AddComponent<Replay>();
		Ground(GameObject.Find("bridge_op"));
		Run(40);
		Assert.Equal(speed, ghost.velocity.x, 0.5f);
		Assert.Equal(player.velocity.y, ghost.velocity.y);
		float pushed = ghost.velocity.x;
		// With no drag in the stub physics, an x speed that stays the same for 20 more frames
		// means nothing pushes the ghost once the recorded keys are played.
		Run(20);
		Assert.Equal(pushed, ghost.velocity.x);
	}

	[Fact]
	public void SequentialBodiesAreEatenOneAfterAnother() {
		GameObject level = Begin();
		SequentialController player = Add("Player", level, 0, 0).AddComponent<SequentialController>();
		Transform first = Body("First", level, 0, 0).transform, second = Body("Second", level, -10, 0).transform;
		Transform third = Body("Third", level, -12, 0).transform, fourth = Body("Fourth", level, 0, -30).transform;
		player.options.AddRange(new[] { first, second, third, fourth });
		Trigger(level, 3).AddComponent<EatPlayerTrigger>();
		Trigger(level, -6).AddComponent<EatPlayerTrigger2>().myTarget = third;
		Trigger(level, 8).AddComponent<EatPlayerTrigger>();
		Run(1);
		// Each controllee is walked right with D until the player takes the next one; an eaten
		// body must sit at its trigger's x, and the first must have lost its Rigidbody. Second
		// starts at -10 and must pass the trigger at -6, whose myTarget is third, before it stops
		// at 8.
		RunUntil(() => player.controllee != first, "D");
		Assert.Equal(new Vector3(3, 0), first.position);
		Assert.Null(first.rigidbody);
		Assert.Equal(second, player.controllee);
		RunUntil(() => player.controllee != second, "D");
		Assert.Equal(new Vector3(8, 0), second.position);
		RunUntil(() => player.controllee != third, "D");
		Assert.Equal(new Vector3(-6, 0), third.position);
		Run(1);
		Assert.False(fourth);
		Assert.Equal(2, iconsShown);
	}

	[Fact]
	public void ThePlayerEatsTheScrollingCirclesToWinAndLosesWhenTheyPass() {
		Begin();
		Win();
		Win();
		Transform circles = null, player = null;
		void Collect() {
			GameObject level = GameObject.Find("collect");
			CircleLogic logic = Add("Circles", level, 0, 0).AddComponent<CircleLogic>();
			logic.circleCount = 3;
			logic.minY = -1;
			logic.maxY = 1;
			circles = logic.transform;
			Add("Circle", circles.gameObject, 3, 0).AddComponent<Collider2D>();
			player = Add("Player", level, 0, 0).transform;
			player.localScale = new Vector3(1, 3, 1);
			player.gameObject.AddComponent<TranslateUpDown>().maxY = 5;
			player.gameObject.AddComponent<EatCirclesTrigger>();
			player.gameObject.AddComponent<Collider2D>().isTrigger = true;
			player.gameObject.AddComponent<ManageRecording>();
		}
		Collect();
		Run(8, "W");
		Assert.Equal(5, player.position.y);
		Run(1, "S");
		Assert.Equal(4, player.position.y);
		Assert.Equal(4, circles.childCount);
		// At y = 4 the player's 3-high box spans 2.5 to 5.5, clear of any unit circle at y = 1 or
		// lower, so the circles pass and a life must be lost; after the reload the player stays at
		// y = 0 and must eat all of them.
		Run(200);
		Assert.Equal(2, iconsShown);
		Collect();
		Run(200);
		Assert.Equal(0, circles.childCount);
		Assert.NotNull(GameObject.Find("stairs"));
	}

	[Fact]
	public void TheDinoWalksFacingItsMotionAndIdlesWhenStill() {
		Rigidbody body = Body("Body", Begin(), 0, 0);
		GameObject child = Add("Dino", body.gameObject, 0, 0);
		SpriteRenderer sprite = child.AddComponent<SpriteRenderer>();
		Animator animator = child.AddComponent<Animator>();
		DinoAnimUpdate dino = child.AddComponent<DinoAnimUpdate>();
		dino.idleDino = new Sprite();
		dino.walkingDino = new Sprite();
		dino.idle = new RuntimeAnimatorController();
		dino.walk = new RuntimeAnimatorController();
		body.velocity = new Vector3(-1, 0);
		Run(1);
		Assert.Same(dino.walkingDino, sprite.sprite);
		Assert.Same(dino.walk, animator.runtimeAnimatorController);
		Assert.True(body.transform.localScale.x < 0);
		body.velocity = new Vector3(1, 0);
		Run(1);
		Assert.True(body.transform.localScale.x > 0);
		// An x speed of 0.1 must count as still, while -1 and 1 must walk and set the sign of
		// localScale.x.
		body.velocity = new Vector3(0.1f, 0);
		Run(1);
		Assert.Same(dino.idleDino, sprite.sprite);
		Assert.Same(dino.idle, animator.runtimeAnimatorController);
	}

	[Fact]
	public void AutoWinWinsItsLevelInTheFirstFrame() {
		Begin();
		Win();
		Win();
		Add("Auto Win", GameObject.Find("collect"), 0, 0).AddComponent<AutoWin>();
		Run(1);
		Assert.NotNull(GameObject.Find("stairs"));
	}
}
