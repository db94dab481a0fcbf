using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// What the level does, played through the example's scene_Level_1.
public class LevelTests : World
{
	public LevelTests() => Engine.Load("scene_Level_1");

	/// <summary>
	/// Input.Down needs a name held now and not in the last frame, so the release frame makes the
	/// next Push a fresh press.
	/// </summary>
	static void Push(string input)
	{
		Engine.Frame(input);
		Engine.Frame();
	}

	static GameObject Player => Obj("Infiltrator");
	static void Put(string name, float x, float y) => Obj(name).transform.position = new Vector3(x, y, 0);

	[Fact]
	public void InfiltratorWalksAfterAPauseAndStopsAtAColliderOrLeavingADecisionPoint()
	{
		// The player is still at x 0 after 0.2 s and has moved by 0.3 s, so the pause before
		// walking ends in between.
		Push("Fire4");
		Run(0.2f);
		Assert.Equal(0, Player.transform.position.x);
		Run(0.1f);
		Assert.True(Player.transform.position.x > 0);
		Assert.True(Player.GetComponent<Animator>().GetBool("Walk_Sidewards"));
		Run(3);
		float stop = Player.transform.position.x;
		Assert.InRange(stop, 11.9f, 12.2f);
		Assert.False(Player.GetComponent<Animator>().GetBool("Walk_Sidewards"));
		Push("Fire1");
		// Fire1 turns the player round, which shows as a negative x scale.
		Assert.Equal(-1, Player.transform.localScale.x);
		Run(3);
		Assert.InRange(Player.transform.position.x, -3.7f, -3.5f);
		Push("Fire2");
		Run(0.5f);
		Assert.True(Player.transform.position.y > 0);
		Assert.True(Player.GetComponent<Animator>().GetBool("Walk_Backwards"));
	}

	/// <summary>
	/// The private field is read by name, so renaming it makes GetField return null and the test
	/// fail when it runs, not when it compiles.
	/// </summary>
	static object Weapon => typeof(script_Infiltrator).GetField("currentWeapons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script_Infiltrator.instance);

	[Fact]
	public void LipstickPickupReadiesTheGunSpaceFiresAndGadgetKeysSwitchAway()
	{
		Push("Space");
		// Space fires nothing until the lipstick has been picked up.
		Assert.False(Shows("Lipstick_Bullet(Clone)"));
		Push("Fire4");
		Run(3);
		Assert.True(Shows("Lipstick_Panel"));
		Push("Space");
		Assert.True(Shows("Lipstick_Bullet(Clone)"));
		Run(1);
		Assert.False(Shows("Lipstick_Bullet(Clone)"));
		Push("X");
		Assert.Equal(script_Infiltrator.weaponPool.smokebomb, Weapon);
		Push("Space");
		Assert.False(Shows("Lipstick_Bullet(Clone)"));
		Push("C");
		Assert.Equal(script_Infiltrator.weaponPool.laser, Weapon);
	}

	[Fact]
	public void KeyIsTakenAndOpensTheDoorWhichStaysWithoutIt()
	{
		// The key is switched off so the first walk reaches the door without it; the second walk
		// starts from a fresh load with the key in place.
		Obj("Key").SetActive(false);
		Push("Fire4");
		Run(1.5f);
		Assert.True(Shows("Locked_Door"));
		Engine.Load("scene_Level_1");
		Push("Fire4");
		Run(1.5f);
		Assert.True(script_Infiltrator.hasKey);
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Key" || o.name == "Locked_Door");
	}

	[Fact]
	public void GoalShowsTheWinPanelSavesTheNextLevelAndLoadsItLater()
	{
		// Saved level 1 must become 2 at the goal.
		PlayerPrefs.SetInt("Level", 1);
		Engine.Load("scene_Level_1");
		Push("Fire4");
		Run(3);
		Push("Fire2");
		while (!Shows("Win_Panel"))
			Engine.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		// The next scene loads between 2.4 and 2.6 s after the win panel shows.
		Run(2.4f);
		Assert.Equal("scene_Level_1", Engine.Scene);
		Run(0.2f);
		Assert.Equal("scene_Level_2", Engine.Scene);
	}

	[Fact]
	public void HazardOrGuardEndsTheRunAndTheLevelStartsAgain()
	{
		// A restart makes a new Infiltrator object, so the first one is kept to compare against.
		GameObject first = Player;
		Push("Fire3");
		Run(1);
		Assert.True(Shows("GameOver_Panel"));
		Run(3);
		Assert.False(script_Infiltrator.GameOver);
		Assert.NotSame(first, Player);
		Assert.Equal("scene_Level_1", Engine.Scene);
		Assert.False(Shows("GameOver_Panel"));
		// A guard on the player ends the run in that frame; the panel shows only in the frame
		// after.
		Put("Guard", 0, 0);
		Engine.Frame();
		Assert.True(script_Infiltrator.GameOver);
		Engine.Frame();
		Assert.True(Shows("GameOver_Panel"));
	}

	[Fact]
	public void BreakableWallBreaksOnThirdAxisOnlyWhileThePlayerIsInRange()
	{
		// With the player out of range, the axis leaves the wall standing.
		Engine.Frame("ThirdAxis=1");
		Engine.Frame("ThirdAxis=1");
		Assert.True(Shows("Breakable_Wall"));
		Push("Fire2");
		Run(1);
		Engine.Frame("ThirdAxis=1");
		Assert.True(Shows("Breakable_Wall"));
		Put("Infiltrator", 0, 2);
		Engine.Frame();
		Assert.InRange(Player.transform.position.y, 2.1f, 3.9f);
		Engine.Frame("ThirdAxis=1");
		Assert.False(Shows("Breakable_Wall"));
	}

	[Fact]
	public void GuardLoopsItsPathFlippingAndKeysSendItAlongAnAlarmPathAndBack()
	{
		Engine.Frame();
		// The guard's facing is read from the sign of its x scale.
		Assert.Equal(-1, Obj("Guard").transform.localScale.x);
		Run(0.7f);
		Assert.Equal(1, Obj("Guard").transform.localScale.x);
		Assert.InRange(At("Guard").x, 23f, 24f);
		Push("A");
		Vector3 from = At("Guard");
		Engine.Frame();
		// Along the alarm path the guard steps 0.2 units a frame; back on its own path, 0.1.
		Assert.Equal(0.2f, Vector3.Distance(from, At("Guard")), 3);
		Run(0.5f);
		Assert.True(At("Guard").y > 20);
		Run(1);
		Assert.Equal(20, At("Guard").y, 3);
		from = At("Guard");
		Engine.Frame();
		Assert.Equal(0.1f, Vector3.Distance(from, At("Guard")), 3);
		Push("D");
		Run(0.5f);
		Assert.True(At("Guard").y < 20);
	}

	[Fact]
	public void PatrolGuardPausesAndTurnsAtEachPointRunsToTheAlarmAndChangesColourOnTriggers()
	{
		Engine.Frame();
		// A turned right vector with y 1 means the guard faces up the y axis.
		Assert.Equal(1, (Obj("Patrol_Guard").transform.rotation * Vector3.right).y, 3);
		Run(0.9f);
		Assert.Equal(20.1f, At("Patrol_Guard").x, 3);
		Run(0.9f);
		float turned = At("Patrol_Guard").x;
		Assert.InRange(turned, 23.7f, 24f);
		Assert.Equal(-1, (Obj("Patrol_Guard").transform.rotation * Vector3.right).y, 3);
		Run(0.8f);
		// x does not change over these 0.8 s, so the guard is paused at the point.
		Assert.Equal(turned, At("Patrol_Guard").x);
		Put("Infiltrator", 24, -20);
		Engine.Frame();
		// Yellow only while the player stands on the trigger at (24, -20); blue once the player
		// leaves.
		Assert.Equal(Color.yellow, Obj("Patrol_Guard").GetComponent<Renderer>().material.color);
		Put("Infiltrator", 0, 0);
		Engine.Frame();
		Assert.Equal(Color.blue, Obj("Patrol_Guard").GetComponent<Renderer>().material.color);
		Push("A");
		Run(0.5f);
		Assert.True(At("Patrol_Guard").y > -20);
		Run(4);
		Assert.Equal(-20, At("Patrol_Guard").y, 3);
	}

	[Fact]
	public void ButtonFiveGivesTheHackerTheControlsAndButtonFourGivesThemBackWhenIdle()
	{
		Push("JoystickButton5");
		Assert.True(script_Infiltrator.instance.Get_SwitchCharacters());
		Assert.False(Shows("Lasers"));
		Assert.True(Shows("Hacker"));
		Run(2);
		Assert.True(At("Main Camera").x > 1);
		Push("JoystickButton4");
		Assert.True(script_Infiltrator.instance.Get_SwitchCharacters());
		// The first press of button four leaves the hacker in control; after a further second a
		// press hands control back.
		Run(1);
		Push("JoystickButton4");
		Assert.False(script_Infiltrator.instance.Get_SwitchCharacters());
		Assert.True(Shows("Lasers"));
		Run(3);
		Assert.InRange(At("Main Camera").x, 0f, 1f);
	}

	[Fact]
	public void HackerButtonsSwitchTheirGroupsOnlyInTheHackersView()
	{
		// Pressed before the switch, Fire3 leaves Gate_A shut.
		Push("Fire3");
		Assert.True(Shows("Gate_A"));
		Push("JoystickButton5");
		Engine.Frame("Fire3");
		// True only in the frame the button is held.
		Assert.True(Hacker_Control.instance.Get_PressButton());
		Assert.False(Shows("Gate_A"));
		Assert.True(Shows("Gate_A_Open"));
		Engine.Frame();
		Assert.False(Hacker_Control.instance.Get_PressButton());
		Push("Fire4");
		Push("Fire2");
		Assert.True(Shows("Gate_B_Open") && Shows("Gate_Y_Open"));
		Assert.False(Shows("Gate_B") || Shows("Gate_Y"));
		Engine.Frame("Fire1");
		Assert.True(Shows("Alarm"));
		Assert.Equal("pushed", Sprite("Hacker_Button_X").sprite.name);
		Engine.Frame();
		Assert.Equal("released", Sprite("Hacker_Button_X").sprite.name);
	}

	[Fact]
	public void AlarmSendsTheGuardToItAndSwitchesItselfOffThreeSecondsAfterEachStart()
	{
		Push("JoystickButton5");
		Push("Fire1");
		Assert.True(Shows("Alarm"));
		Run(1);
		Assert.True(At("Guard").y > 20);
		Run(2);
		Assert.False(Shows("Alarm"));
		Push("Fire1");
		// The alarm goes off three seconds after its latest start, not its first.
		Run(2.9f);
		Assert.True(Shows("Alarm"));
		Run(0.1f);
		Assert.False(Shows("Alarm"));
	}

	[Fact]
	public void DetectorShowsTheHackerCameraAndLasersWithinSixtyUnits()
	{
		Engine.Frame();
		Assert.False(Shows("Hacker_Camera_View"));
		// The lasers are switched off first to show that the detector turns them back on.
		Obj("Lasers").SetActive(false);
		Put("Detector", 0, 0);
		Engine.Frame();
		Assert.True(Shows("Hacker_Camera_View") && Shows("Lasers"));
		// 75 units is beyond the sixty-unit range.
		Put("Detector", 0, 75);
		Engine.Frame();
		Assert.False(Shows("Hacker_Camera_View"));
	}

	[Fact]
	public void CrosshairFollowsItsTargetStepsOnRightAndBreaksOnABullet()
	{
		Engine.Frame();
		Assert.Equal(30, At("Crosshair").x);
		Push("RightArrow");
		// Each RightArrow moves the crosshair 4 units, and a second press brings it back to 30.
		Assert.Equal(34, At("Crosshair").x);
		Push("RightArrow");
		Assert.Equal(30, At("Crosshair").x);
		// A trigger tagged Bullet placed on the crosshair is enough to break it.
		var bullet = new GameObject("Bullet") { tag = "Bullet" };
		bullet.AddComponent<Collider2D>().isTrigger = true;
		bullet.transform.position = new Vector3(30, 0, 0);
		Engine.Frame();
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Crosshair");
	}

	[Fact]
	public void SwitchPositionSwapsEachTimeThePlayerLeavesIt()
	{
		Engine.Frame();
		Assert.True(Shows("Positions1") && !Shows("Positions2"));
		Push("Fire1");
		Run(2);
		Assert.True(Shows("Positions2") && !Shows("Positions1"));
		Push("Fire4");
		Run(1);
		Assert.True(Shows("Positions1") && !Shows("Positions2"));
	}

	[Fact]
	public void WallsSortAndSwitchCollidersByTheHeadsHeightAndSide()
	{
		Engine.Frame();
		Assert.Equal(1, Sprite("Wall_Y").sortingOrder);
		Assert.True(Shows("Wall_Y_Up") && !Shows("Wall_Y_Down"));
		Assert.Equal(3, Sprite("Wall_X").sortingOrder);
		Assert.True(Shows("Wall_X_Right") && !Shows("Wall_X_Left"));
		// A head at (-7, 7) swaps both walls' sorting orders and their active colliders.
		Put("Infiltrator", -7, 7);
		Engine.Frame();
		Assert.Equal(3, Sprite("Wall_Y").sortingOrder);
		Assert.True(Shows("Wall_Y_Down") && !Shows("Wall_Y_Up"));
		Assert.Equal(1, Sprite("Wall_X").sortingOrder);
		Assert.True(Shows("Wall_X_Left") && !Shows("Wall_X_Right"));
	}

	[Fact]
	public void ParticleFixerSetsTheDefaultLayerAndItsOrder()
	{
		Renderer particles = Obj("Particles").GetComponent<Renderer>();
		// The layer is changed first so that the fixer has something to undo.
		particles.sortingLayerName = "UI";
		Engine.Frame();
		Assert.Equal("Default", particles.sortingLayerName);
		Assert.Equal(3, particles.sortingOrder);
	}

	[Fact]
	public void PauseStopsTimeAndItsMenuResumesRestartsOrGoesBack()
	{
		Push("JoystickButton7");
		Assert.True(Shows("Pause_Menu") && Shows("Resume_Button"));
		Assert.False(Shows("HUD"));
		Assert.Equal(0, Time.timeScale);
		Push("JoystickButton0");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shows("Pause_Menu"));
		Assert.True(Shows("HUD"));
		GameObject first = Player;
		Push("JoystickButton7");
		// SixthAxis 1 picks restart on the pause menu; -1 picks going back to level select.
		Push("SixthAxis=1");
		Push("JoystickButton0");
		Assert.NotSame(first, Player);
		Assert.Equal("scene_Level_1", Engine.Scene);
		Assert.Equal(1, Time.timeScale);
		Push("JoystickButton7");
		Push("SixthAxis=-1");
		Push("JoystickButton0");
		Assert.Equal("scene_Level_Select", Engine.Scene);
		Assert.Equal(1, Time.timeScale);
	}
}
