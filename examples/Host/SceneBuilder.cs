// Does the host's part of the scene file and the editor: it builds the objects that carry the game's scripts,
// fills their inspector fields with blank placeholders named after the field, then lets them wake.
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class SceneBuilder
	{
		public const int GuiLayer = 8;

		/// <summary>Builds the scene; the player data (PlayerPrefs) lives in dataPath.</summary>
		public static void Build(string dataPath)
		{
			PlayerLoop.Reset();
			Application.persistentDataPath = dataPath;

			Camera guiCam = Create("GUICam").AddComponent<Camera>();
			guiCam.orthographic = true;
			guiCam.orthographicSize = Screen.height / 2.0f;
			guiCam.transform.position = new Vector3(Screen.width / 2.0f, -Screen.height / 2.0f, -100);
			guiCam.cullingMask = 1 << GuiLayer;
			guiCam.depth = 10;
			guiCam.gameObject.SetActive(true);

			GameObject arCam = Create("ARCamera");
			arCam.tag = "MainCamera";
			arCam.AddComponent<Camera>().cullingMask = ~((1 << GuiLayer) | (1 << 31)); // 31: the camera image's own layer
			arCam.AddComponent<ARTrackerBehaviour>();
			arCam.SetActive(true);

			Wake(Create("Preferences"), typeof(Preferences));
			Wake(Create("PrefabManager"), typeof(PrefabManager));
			Wake(Create("GUIAssetManager"), typeof(GUIAssetManager));
			Wake(Create("Main"), typeof(Main), typeof(ARMain));
		}

		static GameObject Create(string name)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			return go;
		}

		static void Wake(GameObject go, params Type[] scripts)
		{
			foreach (Type script in scripts)
			{
				Component component = go.AddComponent(script);
				Fill(component);
				if (component is PrefabManager)
					Prefabs.Build((PrefabManager)component);
			}
			go.SetActive(true);
		}

		/// <summary>Gives every empty asset field a blank placeholder named after the field.</summary>
		static void Fill(Component component)
		{
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(component) != null)
					continue;
				object asset = null;
				if (field.FieldType == typeof(Texture2D))
					asset = new Texture2D(64, 64) { name = field.Name };
				else if (field.FieldType == typeof(AudioClip))
					asset = new AudioClip(field.Name);
				else if (field.FieldType == typeof(Font))
					asset = new Font(field.Name);
				else if (field.FieldType == typeof(Material))
					asset = new Material(Shader.Find("Unlit/Texture")) { name = field.Name };
				else if (field.FieldType == typeof(GameObject))
					asset = PlayerLoop.CreatePrefab(field.Name);
				if (asset != null)
					field.SetValue(component, asset);
			}
		}
	}
}
