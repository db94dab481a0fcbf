/*
 * Base for tests that build a fresh engine world, step it frame by frame with chosen keys held,
 * and look up objects by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine world with the game's scenes registered, and runs frames.
public abstract class World
{
	protected World()
	{
		Engine.Reset();
		Scenes.Register();
		// These fields are static, so clearing them stops one test's outcome leaking into the
		// next.
		script_Infiltrator.GameOver = script_Infiltrator.hasKey = script_Infiltrator.hasGoalItem = script_Infiltrator.hasLipstickGun = false;
	}

	protected static void Run(float seconds, params string[] held)
	{
		// Assumes 60 frames per second: 0.5 seconds rounds to 30 frames, and zero or negative
		// durations run none.
		for (int frames = (int)System.Math.Round(seconds * 60); frames > 0; frames--)
			Engine.Frame(held);
	}

	/// <summary>
	/// Throws if no object has this name.
	/// </summary>
	protected static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

	protected static bool Shows(string name) => Engine.Objects.Any(o => o.name == name && o.activeInHierarchy);

	protected static SpriteRenderer Sprite(string name) => Obj(name).GetComponent<SpriteRenderer>();

	protected static Vector3 At(string name) => Obj(name).transform.position;
}
