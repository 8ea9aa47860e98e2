// Stand-in for the Unity engine's frame loop, input, screen, sound, GUI and application: only what the scripts and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	
	//The host's side: one call of Frame runs one frame
	public static class Engine {
		public static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		public static Vector3 groundNormal = Vector3.up;
		
		public static void Frame () {
			GUI.shown.Clear();
			foreach(MonoBehaviour behaviour in behaviours)
				if(!behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach(string message in new[] { "Update", "OnGUI" })
				foreach(MonoBehaviour behaviour in behaviours)
					behaviour.Call(message);
			Time.time += Time.deltaTime;
			//A press and a click last one frame
			Input.buttons.Clear();
			GUI.click = null;
		}
		
		//A new world for the host's next scene
		public static void Reset () {
			behaviours.Clear();
			groundNormal = Vector3.up;
			Application.quit = false;
		}
	}
	
	public static class Time {
		public static float deltaTime = 1f / 60f;
		public static float time;
	}
	
	public static class Random {
		private static System.Random random = new System.Random();
		public static float value { get { return (float)random.NextDouble(); } }
	}
	
	//What the host fed for this frame
	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static float GetAxis (string axisName) { return axes.GetValueOrDefault(axisName); }
		public static bool GetButtonDown (string buttonName) { return buttons.Contains(buttonName); }
	}
	
	public static class Screen {
		public static int width = 800;
		public static int height = 600;
		public static bool lockCursor;
	}
	
	public static class AudioListener {
		public static float volume = 1f;
	}
	
	//Immediate mode against one click in GUI coordinates; each call adds a line to what the frame shows
	public static class GUI {
		public static Vector2? click;
		public static List<string> shown = new List<string>();
		
		public static void Label (Rect position, string text) {
			shown.Add(text);
		}
		public static bool Button (Rect position, string text) {
			shown.Add("[" + text + "]");
			return click.HasValue && position.Contains(click.Value);
		}
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) {
			if(click.HasValue && position.Contains(click.Value))
				value = leftValue + (rightValue - leftValue) * (click.Value.x - position.x) / position.width;
			shown.Add(value.ToString("F2"));
			return value;
		}
	}
	
	public static class Application {
		public static bool quit;
		public static string openedURL;
		
		public static void Quit () { quit = true; }
		public static void OpenURL (string url) {
			openedURL = url;
			Console.WriteLine("OpenURL " + url);
		}
	}
}
