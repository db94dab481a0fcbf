using System.Linq;
using UnityEngine;
using Xunit;

// Splash, main menu and level select, through the example's scenes.
public class MenuTests : World
{
	// One frame holding the input, then one that lets it go.
	static void Push(string input)
	{
		Engine.Frame(input);
		Engine.Frame();
	}

	/// <summary>
	/// Both counters are public fields on the controllers.
	/// </summary>
	static int MenuCounter => Obj("Menu").GetComponent<Menu_Controller>().counter;
	static int SelectCounter(string panel) => Obj(panel).GetComponent<LevelSelect_Controller>().counter;

	[Fact]
	public void DestructorShowsTheBlackImageThenDestroysTheListAndShowsTheLogo()
	{
		Engine.Load("scene_Splash");
		// The black image appears between 1.95 and 2.05 s.
		Run(1.95f);
		Assert.False(Shows("Black_Image"));
		Run(0.1f);
		Assert.True(Shows("Black_Image"));
		Assert.True(Shows("Studio_Logo"));
		Assert.False(Shows("Jam_Logo"));
		Run(1);
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Studio_Logo");
		Assert.True(Shows("Jam_Logo"));
	}

	[Fact]
	public void NextLevelLoadsTheMainMenuAfterItsTime()
	{
		Engine.Load("scene_Splash");
		// The main menu loads between 5.95 and 6.05 s, as build index 1.
		Run(5.95f);
		Assert.Equal("scene_Splash", Engine.Scene);
		Run(0.1f);
		Assert.Equal("scene_Main_Menu", Engine.Scene);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FadeSpriteSmoothStepsItsAlphaToTheMaximumAndStays()
	{
		Engine.Load("scene_Splash");
		Run(4);
		// Smooth step gives 0.5 halfway and 3(0.75)² − 2(0.75)³ ≈ 0.84 three quarters of the way,
		// so a two-second fade centred on 4 s falls in these ranges.
		Assert.InRange(Sprite("Jam_Logo").color.a, 0.45f, 0.55f);
		Run(0.5f);
		Assert.InRange(Sprite("Jam_Logo").color.a, 0.8f, 0.9f);
		Run(1);
		Assert.Equal(1, Sprite("Jam_Logo").color.a);
	}

	[Fact]
	public void FadeEffectFadesOutTurnsBackOnRequestAndFadesOutAfterALoad()
	{
		Engine.Load("scene_Splash");
		Run(0.5f);
		// Alpha falls 0.8 a second from 1, giving 0.6 at 0.5 s; after BeginFade(1) it climbs at
		// the same rate, 0.6 + 0.2 = 0.8 a quarter second later.
		Assert.InRange(GUI.color.a, 0.58f, 0.62f);
		Assert.Equal(0.8f, Obj("Fade").GetComponent<FadeEffect>().BeginFade(1));
		Run(0.25f);
		Assert.InRange(GUI.color.a, 0.78f, 0.82f);
		Run(5.5f);
		Assert.Equal("scene_Main_Menu", Engine.Scene);
		Assert.InRange(GUI.color.a, 0.78f, 0.82f);
	}

	[Fact]
	public void FixerKeepsItsObjectAcrossALoadAndTheRestGoes()
	{
		Engine.Load("scene_Splash");
		GameObject fade = Obj("Fade");
		Run(6.05f);
		Assert.Equal("scene_Main_Menu", Engine.Scene);
		// The kept object is the same instance after the load, while Destructor is gone.
		Assert.Same(fade, GameObject.Find("Fade"));
		Assert.Null(GameObject.Find("Destructor"));
	}

	[Fact]
	public void IntroMovesTheCameraThenFadesAndAlternatesTheTitles()
	{
		Engine.Load("scene_Main_Menu");
		Run(1);
		Assert.InRange(At("Main Camera").z, -16f, -14f);
		Run(1.05f);
		Assert.Equal(-10, At("Main Camera").z);
		Run(2.05f);
		Assert.Equal(1, Sprite("Title_Infiltrator").color.a);
		Assert.Equal(1, Sprite("Title_Hacker").color.a);
		Run(2.5f);
		Assert.Equal(0, Sprite("Title_Hacker").color.a);
		Assert.Equal(1, Sprite("Title_Infiltrator").color.a);
		Run(2);
		Assert.Equal(0, Sprite("Title_Infiltrator").color.a);
		Assert.True(Sprite("Title_Hacker").color.a > 0);
	}

	[Fact]
	public void MainMenuAxisStepsOnceAPushAndWrapsAndButtonsShowTheirSprites()
	{
		Engine.Load("scene_Main_Menu");
		Engine.Frame();
		// Holding the axis for 0.1 s steps the counter once, not once a frame.
		Run(0.1f, "SeventhAxis=-1");
		Engine.Frame();
		Assert.Equal(2, MenuCounter);
		Assert.Equal("selected", Sprite("Exit_Button").sprite.name);
		Assert.Equal("released", Sprite("Start_Button").sprite.name);
		Push("SeventhAxis=-1");
		Assert.Equal(1, MenuCounter);
		Push("SeventhAxis=1");
		Assert.Equal(2, MenuCounter);
		Engine.Frame("JoystickButton0");
		Assert.Equal("pushed", Sprite("Exit_Button").sprite.name);
	}

	[Fact]
	public void StartOpensTheLevelSelectPanelMovesTheCameraRaisesThePanelAndFadesTheButtonsIn()
	{
		Engine.Load("scene_Main_Menu");
		Run(2.1f);
		// The level buttons stay hidden until Start is pushed.
		Assert.False(Shows("Level_1_Button"));
		Push("JoystickButton0");
		Assert.True(Shows("Level_Select"));
		Assert.True(Shows("Level_1_Button"));
		Run(1.05f);
		Assert.Equal(-5, At("Main Camera").z);
		Assert.InRange(At("Level_Select").y, -3f, -1f);
		Run(1);
		Assert.Equal(5, At("Level_Select").y);
		Assert.InRange(Sprite("Exit_Level_Select").color.a, 0f, 0.2f);
		Run(1.05f);
		Assert.Equal(1, Sprite("Level_1_Button").color.a);
		Assert.Equal(1, Sprite("Exit_Level_Select").color.a);
	}

	[Fact]
	public void ExitShowsTheConfirmationAndHidesTheMenu()
	{
		Engine.Load("scene_Main_Menu");
		Push("SeventhAxis=-1");
		Push("JoystickButton0");
		Assert.True(Shows("Exit_Confirmation") && Shows("Yes_Button") && Shows("No_Button"));
		Assert.False(Shows("Menu") || Shows("Start_Button") || Shows("Exit_Button"));
		Run(1);
		Assert.InRange(Sprite("No_Button").color.a, 0.45f, 0.55f);
		Run(1.05f);
		Assert.Equal(1, Sprite("Exit_Confirmation").color.a);
	}

	[Fact]
	public void ConfirmationNoBringsTheMenuBackAndYesQuits()
	{
		Engine.Load("scene_Main_Menu");
		Push("SeventhAxis=-1");
		Push("JoystickButton0");
		// SixthAxis 1 picks No on the confirmation; -1 picks Yes.
		Push("SixthAxis=1");
		Push("JoystickButton0");
		Assert.False(Shows("Exit_Confirmation") || Shows("Yes_Button") || Shows("No_Button"));
		Assert.True(Shows("Menu") && Shows("Start_Button") && Shows("Exit_Button"));
		Assert.False(Engine.Quitting);
		Push("JoystickButton0");
		Push("SixthAxis=-1");
		Push("JoystickButton0");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void LevelSelectAxisStepsOnceAPushAndWraps()
	{
		Engine.Load("scene_Level_Select");
		Engine.Frame();
		Run(0.1f, "SixthAxis=-1");
		Engine.Frame();
		// One step down from the first entry wraps to 4, the exit; one step up from 4 wraps to 1.
		Assert.Equal(4, SelectCounter("Level_Select"));
		Assert.Equal("selected", Sprite("Exit_Level_Select").sprite.name);
		Push("SixthAxis=1");
		Assert.Equal(1, SelectCounter("Level_Select"));
		Push("SixthAxis=1");
		Assert.Equal(2, SelectCounter("Level_Select"));
	}

	/// <summary>
	/// The index must be one the counter reaches, 1 to 4 here, or the loop never ends.
	/// </summary>
	static void Choose(int index)
	{
		Engine.Frame();
		while (SelectCounter("Level_Select") != index)
			Push("SixthAxis=1");
		Push("JoystickButton0");
	}

	[Theory]
	[InlineData(2, "scene_Level_2")]
	[InlineData(3, "scene_Level_3")]
	public void LockedLevelsLoadOnlyWithTheirSavedLevel(int level, string scene)
	{
		Engine.Load("scene_Level_Select");
		// A saved level one below the chosen one keeps the level select; an equal one loads the
		// level.
		PlayerPrefs.SetInt("Level", level - 1);
		Choose(level);
		Assert.Equal("scene_Level_Select", Engine.Scene);
		PlayerPrefs.SetInt("Level", level);
		Push("JoystickButton0");
		Assert.Equal(scene, Engine.Scene);
	}

	[Fact]
	public void LevelOneLoadsAndExitQuits()
	{
		Engine.Load("scene_Level_Select");
		Choose(1);
		Assert.Equal("scene_Level_1", Engine.Scene);
		Engine.Load("scene_Level_Select");
		Choose(4);
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void LevelSelectSceneFadesTheTitlesInAndItsCameraMovesLikeTheMenus()
	{
		Engine.Load("scene_Level_Select");
		Run(0.5f);
		Assert.True(Sprite("Title_Hacker").color.a > 0.3f);
		Run(2);
		Assert.True(Sprite("Title_Infiltrator").color.a > 0.9f);
		Camera_MainMenu_Clone.instance.CameraSwitchLevelSelect();
		Run(1.05f);
		Assert.Equal(-5, At("Main Camera").z);
		Camera_MainMenu_Clone.instance.ActivateTween();
		Run(2.05f);
		Assert.Equal(-10, At("Main Camera").z);
		Assert.Equal(0, Sprite("Title_Hacker").color.a);
	}
}
