/*
 * Checks the main menu through host clicks and the printed screen. The tests cover its English
 * start and the language toggle, a press released off its button, the saved high scores, and how
 * destroying a GUI container frees its objects. All but the container test call Start, which
 * builds the scene in a fresh data folder, before any click.
 */
using System.IO;
using JALDETO.Gui;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : SceneTest
	{
		[Fact]
		public void Start_shows_the_menu_in_English()
		{
			Start();
			string screen = Screen();
			foreach (string element in new[] { "BackGroundImage at 0,0", "HomeButtonImage", "EnglishHighScoreImage", "EnglishButtonImage",
				"HelpButtonImage", "EnglishFootballImage", "EnglishDanceImage", "EnglishPLayButtonImage", "FootballPlayButtonBall", "DancePlayButtonSign" })
				Assert.Contains(element, screen);
			// The high score panel stays hidden until its button is pressed.
			Assert.DoesNotContain("HighScoresImage", screen);
			Assert.Contains("sound: MainMenuAmbientSound", Printed);
		}

		[Fact]
		public void The_language_button_switches_the_images_and_empty_space_does_nothing()
		{
			Start();
			string before = Screen(), printed = Printed;
			// Both clicks land on empty space, so neither the screen nor the printed sounds may
			// change.
			Run("click 500 200", "click 500 720");
			Assert.Equal(before, Screen());
			Assert.Equal(printed, Printed);

			// Each click on this spot swaps every English image for its Arabic one, so a second
			// click must give back the starting screen line for line.
			Run("click 220 52");
			Assert.Contains("ArabicFootballImage at 112,120", Screen());
			Assert.Contains("ArabicPLayButtonImage at 152,270", Screen());
			Assert.DoesNotContain("English", Screen());
			Run("click 220 52");
			Assert.Equal(before, Screen());
		}

		[Fact]
		public void A_press_released_away_from_its_button_does_not_press_it()
		{
			Start();
			// With GUI debugging on, the screen lists each button's state, so a stuck MouseOver
			// state would show up.
			global::Main.Instance.GUIDebug = true;
			// The press starts on the football button but is released at 500,500, so the menu must
			// stay and the button must drop back from its hover state.
			Run("drag 252 310 500 500 3", "wait 2");
			Assert.Contains("EnglishFootballImage", Screen());
			Assert.DoesNotContain("State MouseOver", Screen());
			Run("click 252 310");
			Assert.DoesNotContain("EnglishFootballImage", Screen());
		}

		[Fact]
		public void Destroying_a_container_destroys_its_own_and_each_childs_objects_and_never_the_prefab()
		{
			// The prefab is made first so the test can check that destroying the PrefabButton
			// built from it leaves the prefab itself alive.
			GameObject prefab = PlayerLoop.CreatePrefab("ShootButton");
			Container container = new Container();
			container.Initialize(Vector2.zero, GuiStateMachine.StateType.Normal, null);
			Image image = new Image();
			image.Initialize(null, new Rect(0, 0, 10, 10), GuiStateMachine.StateType.Normal);
			Button button = new Button();
			button.Initialize(null, new Rect(20, 0, 10, 10), Button.CollisionType.Static, GuiStateMachine.StateType.Normal);
			PrefabButton prefabButton = new PrefabButton();
			prefabButton.Initialize(prefab, Vector3.zero, PrefabButton.CollisionType.Static, GuiStateMachine.StateType.Normal);
			TextBox textBox = new TextBox();
			textBox.Initialize("", null, new Rect(60, 0, 10, 10), TextBox.CollisionType.Static, GuiStateMachine.StateType.Normal, null, false);
			foreach (IGuiObject child in new IGuiObject[] { image, button, prefabButton, textBox })
				container.AddChild(child);
			Button lone = new Button();
			lone.Initialize(null, new Rect(40, 0, 10, 10), Button.CollisionType.Static, GuiStateMachine.StateType.Normal);
			// Every object is collected before Destroy, including the button's separate collision
			// object, so each one can be checked afterwards.
			GameObject[] objects = { container.GuiObject, image.GuiObject, button.GuiObject, button.CollisionObject, prefabButton.GuiObject, textBox.GuiObject, lone.GuiObject };

			container.Destroy();
			lone.Destroy();
			// Unity removes destroyed objects only at the end of a frame, and its overloaded ==
			// then makes them equal null.
			PlayerLoop.Frame();
			Assert.All(objects, o => Assert.True(o == null));
			Assert.True(prefab != null);
		}

		[Fact]
		public void The_high_score_button_shows_the_saved_scores_and_back_hides_them()
		{
			// This file in the fresh data folder is read at Start, so the menu loads two football
			// scores before the scene is built.
			File.WriteAllText(Path.Combine(DataPath, "playerprefs.txt"), "i\tFootballHighScore0\t45\ni\tFootballHighScore1\t120\n");
			Start();
			Run("click 136 52");
			string screen = Screen();
			// The scores are listed highest first, one row every 75 pixels from y 450; the third
			// row has no saved score, so it shows "-".
			Assert.Contains("\"120\" at 262,450", screen);
			Assert.Contains("\"45\" at 262,525", screen);
			Assert.Contains("\"-\" at 262,600", screen);
			Assert.Contains("BackImage at 480,680", screen);

			Run("click 512 712");
			Assert.DoesNotContain("HighScoresImage", Screen());
			Assert.DoesNotContain("\"120\"", Screen());

			Run("click 252 310");
			Assert.Contains("sound: MainMenuFootballPLayMouseDownSound", Printed);
			Assert.DoesNotContain("EnglishFootballImage", Screen());
		}
	}
}
