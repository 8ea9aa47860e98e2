// The start: does Unity's part for the scripts in src/ on the stand-in of stubs/UnityEngine, from typed lines.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scene scene = new Scene();
string line;
// Each typed line is one Run; the loop ends on end of input or once a script has called
// Application.Quit, and then prints Quit.
while(!Application.quit && (line = Console.ReadLine()) != null)
	Console.WriteLine(scene.Run(line));
if(Application.quit)
	Console.WriteLine("Quit");

//The objects the scripts expect, built as a scene would, wired as the inspector would
public class Scene {
	public PlayerScript player;
	public Camera playerCamera;
	public SkyCamera sky;
	public AntAI ant;
	public MovingTexture texture;
	
	public Scene () {
		// Reset must come before any AddComponent: it empties the engine's script list, so an
		// earlier scene's scripts get no more Start or Update, and it clears the quit flag and the
		// ground tilt.
		Engine.Reset();
		GameObject playerObject = new GameObject();
		playerObject.AddComponent<CharacterController>();
		playerObject.AddComponent<AudioSource>();
		player = playerObject.AddComponent<PlayerScript>();
		player.headSwivel = Child(player.transform);
		// The camera sits two levels under the player, under headSwivel, so its world position and
		// rotation build on the player's, then the swivel's, then its own local ones.
		playerCamera = Camera.main = Child(player.headSwivel).gameObject.AddComponent<Camera>();
		player.playerCamera = playerCamera.transform;
		player.antenaTransform = Child(playerCamera.transform);
		player.jawTransform = Child(playerCamera.transform);
		
		GameObject skyObject = new GameObject();
		skyObject.AddComponent<Camera>();
		sky = skyObject.AddComponent<SkyCamera>();
		
		GameObject antObject = new GameObject();
		antObject.AddComponent<CharacterController>();
		ant = antObject.AddComponent<AntAI>();
		ant.antRotateParent = Child(ant.transform);
		
		GameObject textureObject = new GameObject();
		textureObject.AddComponent<Renderer>();
		texture = textureObject.AddComponent<MovingTexture>();
		texture.textureString = "_MainTex";
	}
	
	static Transform Child (Transform parent) {
		Transform child = new GameObject().transform;
		child.parent = parent;
		return child;
	}
	
	//Runs a line's frames: "count; Axis=value; Button; click=x,y; ground=x,y,z", then tells what a player sees
	public string Run (string line) {
		int frames = 1;
		// Axes hold only for this line's frames, but Engine.Frame clears buttons and the click
		// after the first frame: in "Pause;60;Vertical=1" Pause is pressed on frame one only,
		// while Vertical stays at 1 for all 60.
		Input.axes.Clear();
		foreach(string entry in line.Split(';').Select(e => e.Trim()).Where(e => e != "")) {
			string[] pair = entry.Split('=');
			float[] values = pair.Length > 1 ? pair[1].Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray() : null;
			// A bare integer sets the frame count, and the last one wins; any other bare word is a
			// button. An empty line runs one frame with no input.
			if(pair.Length == 1 && int.TryParse(entry, out int count))
				frames = count;
			else if(pair.Length == 1)
				Input.buttons.Add(entry);
			else if(pair[0] == "click")
				GUI.click = new Vector2(values[0], values[1]);
			else if(pair[0] == "ground")
				Engine.groundNormal = new Vector3(values[0], values[1], values[2]).normalized;
			else
				Input.axes[pair[0]] = values[0];
		}
		// Stops early once a script quits, so the line's remaining frames don't advance Time.time.
		for(int i = 0; i < frames && !Application.quit; i++)
			Engine.Frame();
		
		Transform view = playerCamera.transform;
		string seen = string.Format("t={0:F2} player {1} facing {2} | look {3} fov {4:F0} cursor {5} | walk volume {6:F2} listener {7:F2}",
			Time.time, player.transform.position, player.transform.forward, view.forward, playerCamera.fieldOfView, Screen.lockCursor ? "locked" : "free", player.audio.volume, AudioListener.volume);
		seen += string.Format(" | swivel {0} bob {1:F2} antenna {2} jaw {3}",
			player.headSwivel.localRotation * Vector3.forward, view.localPosition.y, player.antenaTransform.localPosition, player.jawTransform.localPosition);
		seen += string.Format(" | ant {0} facing {1} body up {2} | texture {3} | sky look {4} fov {5:F0}",
			ant.transform.position, ant.transform.forward, ant.antRotateParent.up, texture.renderer.material.GetTextureOffset(texture.textureString), sky.transform.forward, sky.camera.fieldOfView);
		// GUI.shown holds only the final frame's calls, because Engine.Frame clears it first.
		return GUI.shown.Count > 0 ? seen + " | menu: " + string.Join(" ", GUI.shown) : seen;
	}
}
