// The level as code: every script of src/ wired as the scene's inspector would.
using UnityEngine;

/// <summary>
/// Each new Level clears Engine.objects, then creates and wires every object, so only the newest
/// Level's objects stay in that list. The fields let callers drive frames and read what the scripts
/// computed.
/// </summary>
public class Level {
	public const float groundHeight = -0.8f; //the height the checkpoints save
	public readonly Globals globals;
	public readonly GameObject playerObject, resetZone, bullet;
	public readonly Player player;
	public readonly CharacterController controller;
	public readonly Bar bar;
	/// <summary>
	/// Typed as MonoBehaviour because each checkpoint has its own Stamina_n script type; index n -
	/// 1 holds checkpoint n.
	/// </summary>
	public readonly MonoBehaviour[] checkpoints;
	public readonly Box_Move_X boxX;
	public readonly Box_Move_X_Fast boxXFast;
	public readonly Box_Move_Z boxZ;
	public readonly Box_Move_Z_Fast boxZFast;
	public readonly Box_Rotate boxRotate;
	/// <summary>
	/// One crash clip, shared by the Box_Sound of every box.
	/// </summary>
	readonly AudioClip crash = new AudioClip { name = "crash" };

	public Level() {
		// Drops any earlier Level's objects, so a second Level does not share objects with the
		// first.
		Engine.objects.Clear();
		globals = new GameObject("Globals").AddComponent<Globals>();

		playerObject = new GameObject("Player");
		playerObject.transform.position = new Vector3(0, groundHeight, 0);
		controller = playerObject.AddComponent<CharacterController>();
		// The controller's floor is the same height the player starts at and the checkpoints save.
		controller.groundHeight = groundHeight;
		playerObject.AddComponent<AudioSource>();
		player = playerObject.AddComponent<Player>();
		player.sjump = new AudioClip { name = "jump" };
		new GameObject("Main Camera").AddComponent<Camera>();

		bar = new GameObject("HUD").AddComponent<Bar>();
		bar.image = new Texture2D(32, 32) { name = "crosshair" };
		bar.player = controller;
		bar.Play = playerObject;
		bar.globals = globals;

		checkpoints = new MonoBehaviour[] {
			Checkpoint<Stamina_1>(1), Checkpoint<Stamina_2>(2), Checkpoint<Stamina_3>(3), Checkpoint<Stamina_4>(4), Checkpoint<Stamina_5>(5),
			Checkpoint<Stamina_6>(6), Checkpoint<Stamina_7>(7), Checkpoint<Stamina_8>(8), Checkpoint<Stamina_9>(9), Checkpoint<Stamina_10>(10),
		};

		// Boxes sit at x -3 and z 5, 15, 25, 35 and 45. The X and rotating scripts take the
		// controller through Player, and the Z scripts through player.
		boxX = Box<Box_Move_X>("Box X", 5);
		boxX.Player = controller;
		boxXFast = Box<Box_Move_X_Fast>("Box X Fast", 15);
		boxXFast.Player = controller;
		boxZ = Box<Box_Move_Z>("Box Z", 25);
		boxZ.player = controller;
		boxZFast = Box<Box_Move_Z_Fast>("Box Z Fast", 35);
		boxZFast.player = controller;
		boxRotate = Box<Box_Rotate>("Box Rotate", 45);
		boxRotate.Player = controller;

		resetZone = new GameObject("Reset Zone");
		// Placed far below the course, at y -10.
		resetZone.transform.position = new Vector3(0, -10, 0);
		Reset_Lvl reset = resetZone.AddComponent<Reset_Lvl>();
		reset.Play = playerObject;
		reset.globals = globals;
		reset.playScript = player;

		bullet = new GameObject("Bullet");
		bullet.AddComponent<Bullet>();
	}

	// Checkpoint n stands on the course, 10 apart along z.
	T Checkpoint<T>(int n) where T : MonoBehaviour, new() {
		GameObject checkpoint = new GameObject("Checkpoint " + n);
		checkpoint.transform.position = new Vector3(2, groundHeight, 10 * n);
		// dynamic lets one method set staminaBar and globals on ten unrelated script types. A type
		// that lacks either member fails at run time with a binder exception, not at compile time.
		dynamic script = checkpoint.AddComponent<T>();
		script.staminaBar = bar;
		script.globals = globals;
		return script;
	}

	T Box<T>(string name, float z) where T : MonoBehaviour, new() {
		GameObject box = new GameObject(name);
		box.transform.position = new Vector3(-3, 0, z);
		box.AddComponent<AudioSource>();
		// The box's own AudioSource is where its crash shots are recorded.
		box.AddComponent<Box_Sound>().crash = crash;
		// The movement script is added last and returned, so the caller can wire its player field.
		return box.AddComponent<T>();
	}

	// Runs frames at 60 a second for the given time, holding the given axes; physics raises its events before each frame.
	public void Run(float seconds, float horizontal = 0, float vertical = 0, System.Action physics = null) {
		// The frame count is the time rounded to whole frames: 0.1 s gives 6 frames, and 1/60 s
		// gives 1.
		for (int frame = 0; frame < (int)System.MathF.Round(seconds * 60); frame++) {
			// Trigger and collision messages are sent before the frame's update, as physics would.
			physics?.Invoke();
			// Only the two movement axes are rewritten here. Mouse axes and buttons keep whatever
			// the caller set.
			Input.axes["Horizontal"] = horizontal;
			Input.axes["Vertical"] = vertical;
			Engine.Frame(1 / 60f);
		}
	}
}
