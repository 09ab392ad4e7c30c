// Each feature of the scripts, run through the level as the scene builder makes it.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance, and so a new Level, for every test. Tests run one at a time because
/// Input, Screen, GUI and Engine.objects are shared statics.
/// </summary>
public class LevelTests {
	readonly Level level = new Level();

	/// <summary>
	/// Compares to 3 decimal places.
	/// </summary>
	static void Near(float expected, float actual) => Assert.Equal(expected, actual, 3);

	[Fact]
	public void PlayerLocksTheCursorAndLooksWithinTheRange() {
		level.Run(0.1f);
		Assert.True(Screen.lockCursor);
		Assert.False(Screen.showCursor);
		// Unlocking by hand shows that OnMouseDown locks the cursor again.
		Screen.lockCursor = false;
		level.playerObject.SendMessage("OnMouseDown");
		Assert.True(Screen.lockCursor);

		// One frame at Mouse X 45 turns the heading to +x. Mouse Y -100 goes past the look limit,
		// so the pitch stops at 45 degrees and look.y is -sin 45, about -0.707.
		Input.axes["Mouse X"] = 45;
		Input.axes["Mouse Y"] = -100;
		level.Run(1 / 60f);
		Vector3 facing = level.player.transform.rotation * new Vector3(0, 0, 1);
		Near(1, facing.x);
		Vector3 look = Camera.main.transform.localRotation * new Vector3(0, 0, 1);
		Near(-System.MathF.Sin(45 * System.MathF.PI / 180), look.y);
	}

	[Fact]
	public void PlayerMovesAlongItsFacingAndFallsToTheGround() {
		// After turning 90 degrees, forward is +x and right is -z. One second at 5 units a second
		// on each axis ends at x 5 and z -5, while the start height of 1 falls to the floor.
		level.player.transform.Rotate(0, 90, 0);
		level.playerObject.transform.position = new Vector3(0, 1, 0);
		level.Run(1, horizontal: 1, vertical: 1);
		Vector3 at = level.playerObject.transform.position;
		Near(5, at.x);
		Near(-5, at.z);
		Near(Level.groundHeight, at.y);
		Assert.True(level.controller.isGrounded);
	}

	[Fact]
	public void PlayerJumpsOnlyFromTheGroundWithTheJumpSound() {
		// Settles on the floor first. The first jump frame rises 5/60, and a second Jump in the
		// air plays no second sound.
		level.Run(0.1f);
		Input.buttonsDown.Add("Jump");
		level.Run(1 / 60f);
		Near(Level.groundHeight + 5 / 60f, level.playerObject.transform.position.y);
		Input.buttonsDown.Add("Jump");
		level.Run(1 / 60f);
		AudioSource sound = level.playerObject.GetComponent<AudioSource>();
		Assert.Equal("jump", Assert.Single(sound.shots).clip.name);
	}

	[Fact]
	public void BarDrawsTheFrameTheFilledPartTheCrosshairAndTheCheckpointLabel() {
		level.Run(1 / 60f);
		level.bar.barDisplay = 0.5f;
		// Draw order is crosshair, frame, fill. The fill is 155 * 0.5 = 77.5 wide.
		level.Run(1 / 60f);
		Assert.Equal(new[] { "crosshair", "Stamina", "Stamina" }, GUI.drawn.Select(d => d.text));
		Assert.Equal(new Rect(384, 284, 32, 32), GUI.drawn[0].rect);
		Assert.Equal(new Rect(25, 25, 155, 25), GUI.drawn[1].rect);
		Assert.Equal(new Rect(25, 25, 77.5f, 25), GUI.drawn[2].rect);

		level.bar.onCheckpiont = 3;
		// A nonzero flag adds the Checkpoint label, drawn before everything else.
		level.Run(1 / 60f);
		Assert.Equal((new Rect(322.5f, 25, 155, 25), "Checkpoint"), GUI.drawn[0]);
	}

	[Fact]
	public void StaminaDrainsOnlyWhileMovingOrInTheAirAndSendsThePlayerBackWhenEmpty() {
		// Standing for 1 s costs nothing, walking drains 0.03 a second, and 0.1 s airborne takes
		// 0.003 more: 0.97 - 0.003 = 0.967.
		level.Run(0.1f);
		level.Run(1);
		Assert.Equal(1, level.bar.barDisplay);
		level.Run(1, vertical: 1);
		Near(0.97f, level.bar.barDisplay);
		level.playerObject.transform.position = new Vector3(0, 30, 0);
		level.Run(0.1f);
		Near(0.967f, level.bar.barDisplay);

		// With an almost empty bar, one frame with input empties it. That sends the player to the
		// saved checkpoint and refills the bar to 1.
		level.globals.checkPoint = new Vector3(7, Level.groundHeight, 8);
		level.bar.barDisplay = 0.0001f;
		level.Run(1 / 60f, horizontal: 1);
		Assert.Equal(new Vector3(7, Level.groundHeight, 8), level.playerObject.transform.position);
		Assert.Equal(1, level.bar.barDisplay);
	}

	[Fact]
	public void EachCheckpointRefillsSavesItselfAndFlagsItsNumberUntilLeft() {
		level.Run(1 / 60f);
		// Each stay message adds 0.15/60, so 0.5 becomes 0.5025. It also saves the checkpoint's x
		// and z at ground height and flags its number. Exit sets the flag back to 0.
		for (int n = 1; n <= 10; n++) {
			GameObject checkpoint = level.checkpoints[n - 1].gameObject;
			level.bar.barDisplay = 0.5f;
			checkpoint.SendMessage("OnTriggerStay", level.controller);
			Near(0.5f + 0.15f / 60, level.bar.barDisplay);
			Vector3 at = checkpoint.transform.position;
			Assert.Equal(new Vector3(at.x, Level.groundHeight, at.z), level.globals.checkPoint);
			Assert.Equal(n, level.bar.onCheckpiont);
			checkpoint.SendMessage("OnTriggerExit", level.controller);
			Assert.Equal(0, level.bar.onCheckpiont);
		}

		// With a full bar, staying changes nothing. The save remains checkpoint 10's z of 100.
		level.bar.barDisplay = 1;
		level.checkpoints[0].gameObject.SendMessage("OnTriggerStay", level.controller);
		Assert.Equal(1, level.bar.barDisplay);
		Assert.Equal(0, level.bar.onCheckpiont);
		Assert.Equal(10 * 10, level.globals.checkPoint.z);
	}

	[Fact]
	public void ResetZonePutsThePlayerOnTheCheckpointWithNoVerticalSpeed() {
		level.globals.checkPoint = new Vector3(2, Level.groundHeight, 30);
		level.controller.groundHeight = -100;
		// One second of falling gives a nonzero vertical speed, which the reset zone must clear.
		level.Run(1);
		level.resetZone.SendMessage("OnTriggerEnter", level.controller);
		Assert.Equal(level.globals.checkPoint, level.playerObject.transform.position);
		Assert.Equal(0, level.player.vertivalVelocity);
	}

	[Fact]
	public void MovingBoxesKeepARandomSpeedMoveOnlyWithThePlayerAndReverseOnACollision() {
		level.Run(0.1f);
		(MonoBehaviour box, float speed, float maxMove, Vector3 axis)[] boxes = {
			(level.boxX, level.boxX.movmentSpeed, level.boxX.maxMove, new Vector3(1, 0, 0)),
			(level.boxXFast, level.boxXFast.movmentSpeed, level.boxXFast.maxMove, new Vector3(1, 0, 0)),
			(level.boxZ, level.boxZ.movmentSpeed, level.boxZ.maxMove, new Vector3(0, 0, 1)),
			(level.boxZFast, level.boxZFast.movmentSpeed, level.boxZFast.maxMove, new Vector3(0, 0, 1)),
		};
		Vector3[] before = boxes.Select(b => b.box.transform.position).ToArray();
		// Speeds may be negative. Only their size is bounded, from 0.75 to maxMove.
		foreach (var b in boxes) Assert.InRange(System.MathF.Abs(b.speed), 0.75f, b.maxMove);

		// Walking for 1 s moves each box by its speed along its axis. After a collision, 1 s
		// standing still moves nothing, and 1 s walking brings each box back to its start.
		level.Run(1, vertical: 1);
		for (int i = 0; i < boxes.Length; i++) {
			Assert.Equal(before[i] + boxes[i].axis * boxes[i].speed, boxes[i].box.transform.position, new NearVector());
			boxes[i].box.gameObject.SendMessage("OnCollisionEnter", new Collision());
		}
		level.Run(1);
		level.Run(1, vertical: 1);
		Assert.Equal(before, boxes.Select(b => b.box.transform.position), new NearVector());
	}

	[Fact]
	public void RotatingBoxTurns20DegreesASecondOnlyWithThePlayer() {
		level.Run(0.1f);
		// At 20 degrees a second, 4.5 s of walking turns forward from +z to +x, while standing
		// adds nothing.
		level.Run(1);
		level.Run(4.5f, vertical: 1);
		Assert.Equal(new Vector3(1, 0, 0), level.boxRotate.transform.rotation * new Vector3(0, 0, 1), new NearVector());
	}

	[Fact]
	public void BoxSoundPlaysTheCrashAtARandomVolumeAndPitch() {
		level.Run(1 / 60f);
		level.boxZ.gameObject.SendMessage("OnCollisionEnter", new Collision());
		var shot = Assert.Single(level.boxZ.GetComponent<AudioSource>().shots);
		Assert.Equal("crash", shot.clip.name);
		// Volume lies from 0.5 to 1 and pitch from 0.75 to 1.25.
		Assert.InRange(shot.volume, 0.5f, 1);
		Assert.InRange(shot.pitch, 0.75f, 1.25f);
	}

	[Fact]
	public void BulletIsGoneOnItsFirstCollision() {
		level.Run(1 / 60f);
		level.bullet.SendMessage("OnCollisionEnter", new Collision());
		Assert.DoesNotContain(level.bullet, Engine.objects);
	}

	/// <summary>
	/// Vectors count as equal when their summed absolute differences are under 0.001. The constant
	/// hash code keeps vectors that are close but unequal consistent with Equals.
	/// </summary>
	class NearVector : System.Collections.Generic.IEqualityComparer<Vector3> {
		public bool Equals(Vector3 a, Vector3 b) => System.MathF.Abs(a.x - b.x) + System.MathF.Abs(a.y - b.y) + System.MathF.Abs(a.z - b.z) < 1e-3f;
		public int GetHashCode(Vector3 v) => 0;
	}
}
