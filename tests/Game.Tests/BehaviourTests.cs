/*
 * Tests single behaviours on bare objects, driven by PlayerLoop frames: Arabic letter shaping in a
 * TextMesh, the HUDFPS rate text, Main's debug overlay and quaternion averaging.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BehaviourTests : SceneTest
	{
		[Fact]
		public void ArabicText_joins_letters_into_their_forms_word_by_word()
		{
			GameObject go = new GameObject("Title");
			// "سلام بيت": seen, lam-alef, meem; beh, yeh, teh.
			go.AddComponent<TextMesh>().text = "\u0633\u0644\u0627\u0645 \u0628\u064A\u062A";
			go.AddComponent<ArabicText>();
			PlayerLoop.Frame();

			// seen initial, lam-alef final, meem alone after the alef; beh initial, yeh middle, teh final.
			Assert.Equal("\uFEB3\uFEFC\u0645 \uFE91\uFEF4\uFE96", go.GetComponent<TextMesh>().text);
		}

		[Fact]
		public void HUDFPS_shows_the_mean_rate_after_its_first_interval()
		{
			GameObject go = new GameObject("FPS");
			GUIText text = go.AddComponent<GUIText>();
			go.AddComponent<HUDFPS>().updateInterval = 0.5f;

			// At 30 frames a second, 10 frames are 0.33 s, short of the 0.5 s interval, so nothing
			// shows yet; 16 frames are 0.53 s, past it, and the mean rate of 30 appears.
			PlayerLoop.Frames(10);
			Assert.Equal("", text.text);
			PlayerLoop.Frames(6);
			Assert.Equal("30.00", text.text);
		}

		[Fact]
		public void The_debug_overlay_shows_the_current_state_only_when_asked()
		{
			Start();
			Assert.DoesNotContain("menu: language English", Screen());
			global::Main.Instance.GUIDebug = true;
			PlayerLoop.Frame();
			Assert.Contains("\"menu: language English\" at 10,10", Screen());
		}

		[Fact]
		public void TestQuaternionInterpolation_puts_the_average_object_half_way()
		{
			GameObject go = new GameObject("Average");
			// The object stays inactive while the component's fields are set, so its start-up runs
			// only after they are assigned, when the object is activated.
			go.SetActive(false);
			TestQuaternionInterpolation test = go.AddComponent<TestQuaternionInterpolation>();
			test.object0 = new GameObject("From").transform;
			test.object1 = new GameObject("To").transform;
			test.object1.rotation = Quaternion.Euler(0, 90, 0);
			test.averageObject = go.transform;
			go.SetActive(true);
			PlayerLoop.Frame();

			Assert.Equal(45f, go.transform.rotation.eulerAngles.y, 3);
		}
	}
}
