/*
 * Tests the AR layer on the host's scene after the base test's Start. Football markers are
 * attached through a FilteringARController built on ARManager.Instance. Frames run as
 * PlayerLoop.Frame followed by ARMarkersManager.Update. Private state, such as the manager's
 * tracker, its capture device and the markers' role table, is read by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using BRIVETO.AR;
using BRIVETO.AR.Captures;
using BRIVETO.AR.Trackers;
using JALDETO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ARTests : SceneTest
	{
		/// <summary>
		/// Reads a private instance field by name; a wrong name makes GetField return null, so the
		/// call throws NullReferenceException instead of failing an assertion.
		/// </summary>
		static object Field(object owner, string name)
		{
			return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>Starts the football markers as the football game does.</summary>
		static ARMarkersManager StartFootballMarkers()
		{
			// The controller is initialized with the manager before it goes to
			// InitializeFootballMarkers, and Start is called last.
			FilteringARController controller = new FilteringARController();
			controller.Initialize(ARManager.Instance, 3);
			ARMarkersManager markers = new ARMarkersManager();
			markers.InitializeFootballMarkers(controller);
			markers.Start();
			return markers;
		}

		[Fact]
		public void The_AR_camera_wakes_the_manager_and_its_frames_detect_all_four_football_markers_once()
		{
			Start();
			Assert.Same(ARManager.Instance, GameObject.Find("ARCamera").GetComponent<ARTrackerBehaviour>().manager);
			Assert.Contains("Inicializando câmera: 0 640:480", Printed);

			ARMarkersManager markers = StartFootballMarkers();
			int raised = 0;
			markers.OnAllMarkersDetected += type => raised++;
			// Each of the five frames is followed by one markers update with that frame's
			// deltaTime; raised must still be 1 after all five, so the event fires once and not on
			// every later frame that still sees the markers.
			for (int i = 0; i < 5; i++)
			{
				PlayerLoop.Frame();
				markers.Update(Time.deltaTime);
			}

			ITracker tracker = (ITracker)Field(ARManager.Instance, "tracker");
			Assert.Equal(4, tracker.GetMarkersCount());
			for (int i = 0; i < 4; i++)
				Assert.True(tracker.GetMarker(i).IsDetected, "marker " + tracker.GetMarker(i).PatternFile);
			Assert.Equal(1, raised);
			Assert.Empty(PlayerLoop.Errors);
		}

		[Fact]
		public void One_opponent_marker_in_view_counts_as_all_markers_seen_and_no_calibration_is_announced()
		{
			Start();
			ARMarkersManager markers = StartFootballMarkers();
			SortedDictionary<ARMarkersManager.MarkerType, Marker> roles = (SortedDictionary<ARMarkersManager.MarkerType, Marker>)Field(markers, "Markers");
			int detected = 0, calibrations = 0;
			markers.OnAllMarkersDetected += type => detected++;
			markers.OnCalibrationStarted += () => calibrations++;
			foreach (ARMarkersManager.MarkerType opponent in new[] { ARMarkersManager.MarkerType.OpponentEasy, ARMarkersManager.MarkerType.OpponentChallenging })
			{
				// Only the current opponent's marker is set detected; the second pass leaves
				// detected at 1, so moving from OpponentEasy to OpponentChallenging does not raise
				// the event again.
				foreach (Marker marker in roles.Values)
					marker.IsDetected = marker == roles[opponent];
				markers.Update(Time.deltaTime);
				Assert.Equal(1, detected);
			}
			Assert.Equal(0, calibrations);
		}

		[Fact]
		public void Clearing_all_markers_without_a_camera_controller_marker_removes_them_from_the_tracker()
		{
			Start();
			StartFootballMarkers();
			ARManager.Instance.ClearAllMarkers();

			Assert.Equal(0, ((ITracker)Field(ARManager.Instance, "tracker")).GetMarkersCount());
		}

		[Fact]
		public void The_camera_image_is_drawn_behind_the_scene_on_a_quad_at_the_frame_ratio()
		{
			Start();
			string screen = Screen();
			Assert.True(screen.IndexOf("camera Background Camera") < screen.IndexOf("camera ARCamera"), screen);
			// 640 / 480 = 1.3333; the quad's x scale must match it to four decimal places.
			Assert.Equal(640f / 480f, GameObject.Find("BackgroundImage").transform.localScale.x, 4);
		}

		[Fact]
		public void A_detected_marker_shows_its_object_and_enables_the_scripts_that_Awake_disabled()
		{
			GameObject target = new GameObject("Target");
			ARMarkerBehaviour marker = target.AddComponent<ARMarkerBehaviour>();
			ARObject content = target.AddComponent<ARObject>();
			// Adding the components has already left the object inactive, before any detection.
			Assert.False(target.activeSelf);

			marker.IsDetected = true;
			Assert.True(target.activeSelf);
			Assert.True(marker.enabled && content.enabled);
			marker.IsDetected = false;
			Assert.False(target.activeSelf || content.enabled);
		}

		[Fact]
		public void Pause_and_resume_reach_the_capture_device_while_the_markers_run()
		{
			Start();
			StartFootballMarkers();
			// The manager's captureDevice field holds an object whose own captureDevice field is
			// the ICaptureDevice, so two fields are read in turn.
			ICaptureDevice device = (ICaptureDevice)Field(Field(ARManager.Instance, "captureDevice"), "captureDevice");
			Assert.Equal(CaptureStates.Running, device.State);

			Run("pause");
			Assert.Equal(CaptureStates.Paused, device.State);
			Run("resume");
			Assert.Equal(CaptureStates.Running, device.State);
			Assert.DoesNotContain("error", Printed);
		}

		[Fact]
		public void The_filter_averages_a_marker_pose_over_the_last_samples()
		{
			FilteringARController controller = new FilteringARController();
			controller.Initialize(ARManager.Instance, 3);
			controller.IsFilteringActive = true;
			Marker marker = new Marker(7, "pattern") { IsDetected = true };
			controller.AddMarker(marker);

			// Three poses with x = 1, 2, 6 and y angles of 10, 20 and 60 degrees; averaging gives
			// x = (1 + 2 + 6) / 3 = 3 and an angle of 90 / 3 = 30 degrees.
			foreach (int x in new[] { 1, 2, 6 })
			{
				marker.ModelViewMatrix = Matrix4x4.TRS(new Vector3(x, 0, 0), Quaternion.Euler(0, 10 * x, 0), Vector3.one);
				controller.Update();
			}

			// the buffer holds the samples 1, 2, 6 (angles 10, 20, 60 degrees)
			Matrix4x4 filtered = marker.ModelViewMatrix;
			Assert.Equal(3f, filtered.GetColumn(3).x, 4);
			// The rotation is rebuilt from the matrix's forward axis (column 2) and up axis
			// (column 1), and it may differ from 30 degrees by at most half a degree.
			Quaternion rotation = Quaternion.LookRotation(filtered.GetColumn(2), filtered.GetColumn(1));
			Assert.InRange(Quaternion.Angle(rotation, Quaternion.Euler(0, 30, 0)), 0f, 0.5f);
		}
	}
}
