// The game's scenes, built in code as the engine's scene files would hold them: each script with the
// fields that its code reads set. Art is blank placeholder sprites named for what they show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder runs while Engine loads a scene. It creates objects with the helpers at the bottom
/// and wires scripts by field name through With, so every name given here must match the script's
/// public field exactly, as spelled.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One instance of each button sprite, shared by every button that Button builds in every
	/// scene.
	/// </summary>
	static readonly Sprite Selected = new Sprite { name = "selected" };
	static readonly Sprite Pushed = new Sprite { name = "pushed" };
	static readonly Sprite Released = new Sprite { name = "released" };

	// Build order: the index of each scene is its place here.
	public static void Register()
	{
		Engine.AddScene("scene_Splash", Splash);
		Engine.AddScene("scene_Main_Menu", MainMenu);
		Engine.AddScene("scene_Level_Select", LevelSelectScene);
		// Build indices 3 to 5 become scene_Level_1 to scene_Level_3; for example, index 4 gives
		// "scene_Level_" + 2.
		for (int index = 3; index <= 5; index++)
		{
			// The lambda captures this per-iteration copy; capturing index itself would leave all
			// three scenes building Level(6), the value the loop ends on.
			int level = index;
			Engine.AddScene("scene_Level_" + (index - 2), () => Level(level));
		}
	}

	static void Splash()
	{
		GameObject fade = Obj("Fade");
		Add<FadeEffect>(fade, ("fadeOutTexture", new Texture2D()));
		Add<fixer>(fade);
		GameObject intro = Shown("Studio_Logo", 0, 0, "studio_logo");
		GameObject black = Hidden("Black_Image", "black");
		// The jam logo starts at alpha 0 and is made inactive only after its fader is given the
		// logo's own renderer; Destructor then receives it together with the black image and the
		// studio logo in its list.
		GameObject logo = Shown("Jam_Logo", 0, 0, "jam_logo", 0);
		Add<Fade_Sprite>(logo, ("sprite", logo.GetComponent<SpriteRenderer>()), ("duration", 2f));
		logo.SetActive(false);
		Add<Destructor>(Obj("Destructor"), ("BLACK_TIME", 2), ("TIME", 3), ("BLACK_IMAGE", black), ("OBJ_TO_DESTROY", new List<GameObject> { intro }), ("GGJ_LOGO", logo));
		Add<NextLevel>(Obj("NextLevel"), ("LEVEL_TO_LOAD", "scene_Main_Menu"), ("TIME", 6));
	}

	static void MainMenu()
	{
		// The main menu builds the level-select panel too, at y -10, inactive and with buttons at
		// alpha 0, so that its camera script can be handed the panel and buttons.
		var (panel, buttons) = LevelSelect(-10, false);
		MenuCamera(typeof(Camera_MainMenu), panel, buttons);
		GameObject menu = Obj("Menu");
		// max_value 2 matches the two buttons below, with index 1 and 2; each menu here numbers
		// its buttons from 1 up to its max_value.
		Add<Menu_Controller>(menu, ("max_value", 2));
		GameObject start = Button<Start_Button>("Start_Button", 0, 0, menu, 1).gameObject;
		Exit_Button exit = Button<Exit_Button>("Exit_Button", 0, -1, menu, 2);
		// The confirmation window and its Yes and No buttons start at alpha 0.
		GameObject confirm = Shown("Exit_Confirmation", 0, 0, "confirmation", 0);
		Add<LevelSelect_Controller>(confirm, ("max_value", 2));
		GameObject yes = Button<Yes_Button>("Yes_Button", -1, -1, confirm, 1, 0).gameObject;
		No_Button no = Button<No_Button>("No_Button", 1, -1, confirm, 2, 0);
		GameObject[] windows = { confirm, yes, no.gameObject };
		GameObject[] entries = { menu, start, exit.gameObject };
		// Exit_Button gets the window group to show and the main entries to disable; No_Button
		// gets the same two arrays the other way round, so both lists must stay in step.
		With(exit, ("ConfirmationWindows", windows), ("Disable", entries));
		With(no, ("Disable", windows), ("Enable", entries));
		// Deactivated only after all wiring, so the arrays above already hold them; the window
		// group starts hidden.
		foreach (GameObject window in windows)
			window.SetActive(false);
	}

	static void LevelSelectScene()
	{
		var (panel, buttons) = LevelSelect(0, true);
		// Only the camera script type differs from the main menu; here the panel sits at y 0,
		// active, with opaque buttons.
		MenuCamera(typeof(Camera_MainMenu_Clone), panel, buttons);
	}

	// The two titles, their fader, the camera positions and the camera with its menu script.
	static void MenuCamera(Type script, GameObject panel, GameObject[] buttons)
	{
		// Both titles start at alpha 0 and go both to the fader and to the camera script's Titles.
		GameObject infiltrator = Shown("Title_Infiltrator", -3, 2, "title_infiltrator", 0);
		GameObject hacker = Shown("Title_Hacker", 3, 2, "title_hacker", 0);
		Add<ImageFader_MainMenu>(Obj("ImageFader"), ("HACKER", hacker), ("INFILTRATOR", infiltrator), ("TIMER", 4));
		// Position 0 is (0, 0, -10) and position 1 is (0, 5, -5); the camera itself starts further
		// back at z -20.
		Transform[] positions = { Obj("Camera_Position_0", 0, 0, -10).transform, Obj("Camera_Position_1", 0, 5, -5).transform };
		GameObject camera = Obj("Main Camera", 0, 0, -20);
		camera.AddComponent<Camera>();
		// With runs with T as Component, but GetType() gives the runtime script type, so the
		// fields of Camera_MainMenu or Camera_MainMenu_Clone are found.
		With(camera.AddComponent(script), ("CAMERA_POSITIONS", positions), ("Titles", new[] { infiltrator, hacker }), ("LevelSelect_Buttons", new[] { panel }), ("Level_Buttons", buttons));
	}

	// The level-select panel with its buttons as children, so that switching it on shows them.
	static (GameObject, GameObject[]) LevelSelect(float y, bool shown)
	{
		GameObject panel = Obj("Level_Select", 0, y);
		Add<LevelSelect_Controller>(panel, ("max_value", 4));
		float alpha = shown ? 1 : 0;
		// The buttons sit at x -3, -1, 1 and 3 on the panel's row with indices 1 to 4, matching
		// max_value 4; the first three each name the scene they load.
		GameObject[] buttons =
		{
			With(Button<Level_1_Button>("Level_1_Button", -3, y, panel, 1, alpha), ("LevelToLoad", "scene_Level_1")).gameObject,
			With(Button<Level_2_Button>("Level_2_Button", -1, y, panel, 2, alpha), ("LevelToLoad", "scene_Level_2")).gameObject,
			With(Button<Level_3_Button>("Level_3_Button", 1, y, panel, 3, alpha), ("LevelToLoad", "scene_Level_3")).gameObject,
			Button<Exit_Level_Select>("Exit_Level_Select", 3, y, panel, 4, alpha).gameObject,
		};
		// Button creates each button at the root, so this reparenting is what puts them under the
		// panel.
		foreach (GameObject button in buttons)
			button.transform.parent = panel.transform;
		// Set last, after parenting, so that an inactive panel also makes every button inactive in
		// the hierarchy.
		panel.SetActive(shown);
		return (panel, buttons);
	}

	// The infiltrator walks right through the key, the door and the lipstick to a wall, then up to the
	// goal; the hazard is below the start, a decision point and the switch position to the left, the
	// breakable wall above. Guards, alarm and the hacker's side lie away from that route.
	static void Level(int index)
	{
		GameObject gameOver = Hidden("GameOver_Panel", "game_over");
		GameObject win = Hidden("Win_Panel", "win");
		GameObject lipstickPanel = Hidden("Lipstick_Panel", "lipstick_panel");
		// The bullet is a 0.5 by 0.5 trigger tagged Bullet, taken out of the world by
		// Engine.Prefab so that only its copies are in play.
		GameObject bullet = Engine.Prefab(Box(Shown("Lipstick_Bullet", 0, 0, "bullet"), 0.5f, 0.5f, true, "Bullet"));
		GameObject player = Box(Shown("Infiltrator", 0, 0, "infiltrator"), 1, 1, false, "Player");
		player.AddComponent<Animator>();
		// currentScene is the build index. LEVEL_TO_LOAD_WIN is the next level's index, or 2
		// (scene_Level_Select) after the last: index 3 gives 4, and index 5 gives 2.
		Add<script_Infiltrator>(player, ("LipstickBullet", bullet), ("GameOverUI", gameOver), ("WinUI", win), ("currentScene", index), ("LEVEL_TO_LOAD_WIN", index < 5 ? index + 1 : 2));

		// Key, door and lipstick are solid 1 by 1 boxes, three units apart on the player's row.
		Add<script_Key>(Box(Shown("Key", 3, 0, "key"), 1, 1, false));
		Add<script_lockedDoor>(Box(Shown("Locked_Door", 6, 0, "door"), 1, 1, false));
		Add<script_PickupLipstick>(Box(Shown("Lipstick", 9, 0, "lipstick"), 1, 1, false), ("UI", lipstickPanel));
		// The wall is solid, 1 wide and 3 high, tagged Collider, with no script.
		Box(Shown("Wall", 13, 0, "wall"), 1, 3, false, "Collider");
		Add<script_GoalItem>(Box(Shown("Goal_Item", 12, 4, "goal"), 1, 1, false), ("ShouldIDie", true));
		Box(Shown("Hazard", 0, -3, "hazard"), 1, 1, false, "Hazard");
		// The decision point carries only its tag and a 2 by 2 trigger box; the switch position
		// shares the same spot.
		Box(Obj("Decision_Point", -2, 0), 2, 2, true, "DecisionPoint");
		Add<script_SwitchPosition>(Box(Obj("Switch_Position", -2, 0), 2, 2, true), ("Positions1", Shown("Positions1", -2, 2, "guard_post")), ("Positions2", Shown("Positions2", -2, -2, "guard_post")));
		Add<script_breakableWall>(Box(Shown("Breakable_Wall", 0, 3, "breakable_wall"), 1, 1, true));
		// The two wall colliders get no box; they get the player's transform and marker objects
		// one unit to either side, with sorting values 1 and 3.
		Add<Wall_Collider>(Shown("Wall_Y", 5, 6, "wall"), ("Player_Head_Checker", player.transform), ("UP_COLLIDER", new[] { Obj("Wall_Y_Up", 5, 7) }), ("DOWN_COLLIDER", new[] { Obj("Wall_Y_Down", 5, 5) }), ("SORTING_LESS", 1), ("SORTING_GREEATER", 3));
		Add<Wall_Collider_X_Basis>(Shown("Wall_X", -6, 6, "wall"), ("Player_Head_Checker", player.transform), ("LEFT_COLLIDER", new[] { Obj("Wall_X_Left", -7, 6) }), ("RIGHT_COLLIDER", new[] { Obj("Wall_X_Right", -5, 6) }), ("SORTING_LESS", 1), ("SORTING_GREEATER", 3));

		// Points takes x, y pairs: Points(20, 20, 24, 20) makes waypoints at (20, 20) and (24,
		// 20).
		GameObject guard = Box(Shown("Guard", 20, 20, "guard"), 1, 1, true);
		guard.AddComponent<Animator>();
		Add<newPatrolScript>(guard, ("UsualPath", Points(20, 20, 24, 20)), ("Path_To_LeftAlarm", Points(20, 22, 21, 22, 22, 22, 22, 21)), ("LeftAlarmToPatrol", Points(22, 20, 20, 20)),
			("Path_To_RightAlarm", Points(24, 18, 25, 18, 26, 18, 26, 19)), ("RightAlarmToPatrol", Points(24, 20, 24, 20)));
		// The alarm is an 8 by 4 trigger tagged LeftAlarm; it is deactivated only after its script
		// is added.
		GameObject alarm = Box(Shown("Alarm", 22, 22, "alarm"), 8, 4, true, "LeftAlarm");
		Add<script_AlarmObject>(alarm);
		alarm.SetActive(false);
		GameObject patrol = Box(Shown("Patrol_Guard", 20, -20, "guard"), 1, 1, true);
		patrol.AddComponent<Animator>();
		Add<script_Patrol>(patrol, ("WonderPoints", Points(20, -20, 24, -20)), ("Alarm1Waypoints", Points(22, -18, 22, -16, 20, -16, 20, -18)), ("BackToPatrolWaypoints", Points(21, -19, 20, -19, 20, -20)));

		GameObject lasers = Shown("Lasers", 8, 2, "lasers");
		GameObject hacker = Hidden("Hacker", "hacker");
		GameObject camera = Obj("Main Camera", 0, 0, -10);
		camera.AddComponent<Camera>();
		Add<Camera_Movement>(camera, ("INFILTRATOR_CAMERA", Obj("Infiltrator_Camera", 0, 0, -12).transform), ("HACKER_CAMERA", Obj("Hacker_Camera", 40, 0, -12).transform),
			("MAIN_Z", Obj("Main_Z", 0, 0, -10).transform), ("INFILTRATOR_PLAYER", player), ("HACKER_PLAYER", hacker), ("LASERS", lasers));
		// X gets the alarm; A, B and Y each get a shown gate under _DIS and a hidden open gate
		// under _ACT, seven entries in all.
		var groups = new List<(string, object)> { ("X_Function_ACT", new[] { alarm }) };
		foreach (string group in new[] { "A", "B", "Y" })
		{
			groups.Add((group + "_Function_DIS", new[] { Shown("Gate_" + group, 30, 4, "gate") }));
			groups.Add((group + "_Function_ACT", new[] { Hidden("Gate_" + group + "_Open", "gate_open") }));
		}
		Add<Hacker_Control>(Obj("Hacker_Control"), groups.ToArray());
		// The hacker's button starts with the released sprite and is given Fire1 as its input name
		// plus the shared Pushed and Released sprites.
		Add<Button_Changer_Hacker>(Shown("Hacker_Button_X", 30, -4, "released"), ("BUTTON_NAME", "Fire1"), ("pushed_button", Pushed), ("idle_button", Released));
		// The detector sits at x 100, away from everything else; its security camera position,
		// view object and the lasers are wired by field.
		Add<Detector_Camera>(Obj("Detector", 100, 0), ("CAMERA_POSITION", Obj("Security_Camera", 0, 10).transform), ("HACKER_CAMERA", Shown("Hacker_Camera_View", 40, 4, "camera_view")), ("LASERS", lasers));
		Add<script_Crosshair>(Box(Shown("Crosshair", 30, 0, "crosshair"), 1, 1, true), ("targets", Points(30, 0, 34, 0)));
		GameObject particles = Obj("Particles", 0, -6);
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<Renderer>();
		Add<ParticleFixer>(particles, ("orderInLayer", 3));

		GameObject hud = Shown("HUD", 0, 8, "hud");
		// The pause menu's three buttons are indexed 1 to 3 to match max_value 3 and are parented
		// under it, so deactivating it hides them all.
		GameObject pauseMenu = Obj("Pause_Menu");
		Add<LevelSelect_Controller>(pauseMenu, ("max_value", 3));
		With(Button<Resum_Button>("Resume_Button", 0, 1, pauseMenu, 1), ("Disable", new[] { pauseMenu }), ("Enable", new[] { hud })).transform.parent = pauseMenu.transform;
		Button<Restart_Button>("Restart_Button", 0, 0, pauseMenu, 2).transform.parent = pauseMenu.transform;
		Button<Back_Button>("Back_Button", 0, -1, pauseMenu, 3).transform.parent = pauseMenu.transform;
		pauseMenu.SetActive(false);
		// PauseFunction's Enable and Disable lists mirror Resume_Button's, with the pause menu on
		// one side and the HUD on the other.
		Add<PauseFunction>(Obj("Pause"), ("Enable", new[] { pauseMenu }), ("Disable", new[] { hud }));
	}

	/// <summary>
	/// Every object starts at the scene root; z defaults to 0, and only the cameras and camera
	/// positions set it.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Each call makes a new Sprite named by the string, with a white tint so that only alpha
	/// varies.
	/// </summary>
	static GameObject Shown(string name, float x, float y, string sprite, float alpha = 1)
	{
		GameObject o = Obj(name, x, y);
		o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
		o.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		return o;
	}

	/// <summary>
	/// Placed at the origin, then made inactive.
	/// </summary>
	static GameObject Hidden(string name, string sprite)
	{
		GameObject o = Shown(name, 0, 0, sprite);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// The size is the full width and height centred on the object's position, which is how
	/// Engine's contact test reads it; the tag defaults to Untagged.
	/// </summary>
	static GameObject Box(GameObject o, float width, float height, bool trigger, string tag = "Untagged")
	{
		Collider2D box = o.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		o.tag = tag;
		return o;
	}

	/// <summary>
	/// Integer division pairs the values, so a trailing odd value is dropped; each point is its own
	/// "Waypoint" object in the scene.
	/// </summary>
	static Transform[] Points(params float[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => Obj("Waypoint", xy[2 * i], xy[2 * i + 1]).transform).ToArray();

	/// <summary>
	/// Every button starts with the released sprite and gets the three shared sprites, the menu
	/// object it belongs to and its 1-based index.
	/// </summary>
	static T Button<T>(string name, float x, float y, GameObject menu, int index, float alpha = 1) where T : Component =>
		Add<T>(Shown(name, x, y, "released", alpha), ("selected_button", Selected), ("pushed_button", Pushed), ("released_button", Released), ("Menu", menu), ("index", index));

	static T Add<T>(GameObject o, params (string field, object value)[] fields) where T : Component => With(o.AddComponent<T>(), fields);

	// Sets public fields by name, as the scene file would.
	static T With<T>(T component, params (string field, object value)[] fields) where T : Component
	{
		// GetField with no binding flags finds public fields only. A name it does not find gives
		// null and so a NullReferenceException, and a value of the wrong type makes SetValue
		// throw.
		foreach (var (field, value) in fields)
			component.GetType().GetField(field).SetValue(component, value);
		return component;
	}
}
