// The engine's part: builds the level, plays a short scripted run and prints what the scripts computed.
using System;
using System.Linq;
using UnityEngine;

// One Level serves the whole run, so each step continues from the state the previous step left.
Level level = new Level();

void Print(string step) {
	// Atan2(x, z) of the rotated forward vector gives the heading in degrees: 0 along +z and 90
	// along +x.
	Vector3 facing = level.player.transform.rotation * new Vector3(0, 0, 1);
	// The sign is flipped, so a view tilted below the horizon prints as a positive pitch.
	Vector3 look = Camera.main.transform.localRotation * new Vector3(0, 0, 1);
	Console.WriteLine($"== {step}");
	Console.WriteLine($"player {level.playerObject.transform.position} facing {MathF.Atan2(facing.x, facing.z) * 180 / MathF.PI:F1} deg, camera pitch {MathF.Asin(-look.y) * 180 / MathF.PI:F1} deg, grounded {level.controller.isGrounded}, cursor locked {Screen.lockCursor} shown {Screen.showCursor}");
	Console.WriteLine($"stamina {level.bar.barDisplay:F3}, saved checkpoint {level.globals.checkPoint}, checkpoint flag {level.bar.onCheckpiont}");
	Console.WriteLine("HUD: " + string.Join("; ", GUI.drawn.Select(d => $"{d.text} {d.rect}")));
	// Lists every shot recorded on any AudioSource that is still among the objects.
	foreach (AudioSource source in Engine.objects.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null))
		foreach (var shot in source.shots) Console.WriteLine($"sound on {source.name}: {shot.clip.name} volume {shot.volume:F2} pitch {shot.pitch:F2}");
	Console.WriteLine($"boxes: X {level.boxX.transform.position} speed {level.boxX.movmentSpeed:F2}; X fast {level.boxXFast.transform.position} speed {level.boxXFast.movmentSpeed:F2}; "
		+ $"Z {level.boxZ.transform.position} speed {level.boxZ.movmentSpeed:F2}; Z fast {level.boxZFast.transform.position} speed {level.boxZFast.movmentSpeed:F2}; "
		+ $"rotating box facing {level.boxRotate.transform.rotation * new Vector3(0, 0, 1)}");
	Console.WriteLine($"bullet {(Engine.objects.Contains(level.bullet) ? "in the level" : "gone")}");
}

level.Run(0.5f);
Print("start, standing still");
level.Run(1, vertical: 1);
Print("walk forward for a second");
// Turning and looking come from the mouse axes, which Run does not overwrite.
Input.axes["Mouse X"] = 45;
Input.axes["Mouse Y"] = 10;
level.Run(0.1f, horizontal: 1);
Print("turn right, look up and step right");
Input.buttonsDown.Add("Jump");
level.Run(0.3f);
Print("jump, 0.3 s later");
level.Run(1);
Print("landed");

// Standing on checkpoint 1 for 2 s: OnTriggerStay arrives before each of the 120 frames, as it
// would while inside the trigger.
GameObject checkpoint = level.checkpoints[0].gameObject;
level.playerObject.transform.position = checkpoint.transform.position;
level.Run(2, physics: () => checkpoint.SendMessage("OnTriggerStay", level.controller));
Print("stand on checkpoint 1 for 2 s");
checkpoint.SendMessage("OnTriggerExit", level.controller);
level.Run(0.5f, vertical: 1);
Print("leave checkpoint 1");

// An empty Collision is all box X's handler is given.
level.boxX.gameObject.SendMessage("OnCollisionEnter", new Collision());
level.Run(0.5f, vertical: 1);
Print("box X hits a wall");

level.bullet.SendMessage("OnCollisionEnter", new Collision());
level.Run(0.1f);
Print("the bullet hits the box");

// Lowering the floor to -100 lets the player fall past the reset zone. The floor is restored after
// the reset so the player stands at the saved checkpoint again.
level.controller.groundHeight = -100;
level.Run(1.5f, vertical: 1);
Print("walk off the course and fall");
level.resetZone.SendMessage("OnTriggerEnter", level.controller);
level.controller.groundHeight = Level.groundHeight;
level.Run(0.1f);
Print("in the reset zone");

// barDisplay only rises when walking empties it and the bar refills to 1. Steps one frame at a
// time until that rise, which at about 0.03 a second of walking takes many seconds.
float last = level.bar.barDisplay;
while (level.bar.barDisplay <= last) {
	last = level.bar.barDisplay;
	level.Run(1 / 60f, vertical: 1);
}
Print("walk until the stamina runs out");
