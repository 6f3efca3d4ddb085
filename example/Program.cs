// The host's part: builds the scene the game's scripts look up, registers it as level 0, then turns
// typed lines into clicks and frames and prints the scene after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Objects built with inScene false are prefabs: kept out of Player.scene, so Find, Frame and
	/// Click never reach them and their scripts never start; only the copies Instantiate makes
	/// enter the scene.
	/// </summary>
	static GameObject Make(string name, float x, float y, bool inScene = true) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		if(inScene) { Player.scene.Add(g); }
		return g;
	}
	
	static Texture[] Textures(string name, int count) {
		// Names run from name + 0 upward, e.g. Textures("bg", 3) gives bg0, bg1, bg2.
		return Enumerable.Range(0, count).Select(i => new Texture { name = name + i }).ToArray();
	}
	
	static AudioSource AddAudio(GameObject g, string clip) {
		AudioSource a = g.AddComponent<AudioSource>();
		a.clip = new AudioClip { name = clip };
		return a;
	}
	
	/// <summary>
	/// Level 0: the objects the scripts find by name, and the prefabs they copy.
	/// </summary>
	public static void Build() {
		GameObject soundIcon = Make("soundIcon", 9, 14);
		soundIcon.AddComponent<Renderer>();
		soundIcon.AddComponent<soundSet>().setTexture = new[] { new Texture { name = "soundOn" }, new Texture { name = "soundOff" } };
		
		GameObject bg = Make("BG", 0, 0);
		bg.AddComponent<Renderer>();
		bg.AddComponent<AudioSource>();
		tile_BG tile = bg.AddComponent<tile_BG>();
		tile.texture = Textures("bg", 3);
		tile.audioClip = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "clip" + i }).ToArray();
		tile.sound = soundIcon;
		
		// Play only sets isPlaying, which Print then reports as playing titleMusic; nothing is
		// heard.
		AddAudio(Make("title", 5, 14), "titleMusic").Play();
		AddAudio(Make("boardBG", 5, 0), "boardMusic").Play();
		Make("cat", 3, 6);
		
		// Candy, popup, star and cateffect are prefabs; the popup prefab carries its text, audio
		// and references to the other three.
		GameObject candy = Make("candy", 0, 0, false);
		candy.AddComponent<Renderer>().material.mainTexture = new Texture { name = "candy" };
		GameObject popup = Make("scoreFlash", 0, 0, false);
		popup.AddComponent<TextMesh>();
		AddAudio(popup, "scoreSound");
		scoreFlash flash = popup.AddComponent<scoreFlash>();
		flash.star = Make("star", 0, 0, false);
		flash.cateffect = Make("cateffect", 0, 0, false);
		flash.candyCopy = candy;
		flash.candyTxt = Textures("candy", 4);
		flash.tarPosY = 1;
		
		GameObject play = Make("button_play", 6.8f, 8);
		button_play button = play.AddComponent<button_play>();
		button.scoreObj = popup;
		// button_play draws its index with Random.Range(0, 4), so any of the four scores, 0
		// included, can come up.
		button.candyScore = new float[] { 10, 20, 0, 50 };
		
		string[] names = { "stop", "continue", "restart" };
		for(int i = 0; i < names.Length; i++)
		{
			// Ids run 1, 2, 3 for stop, continue and restart, placed side by side at x 1 to 3.
			stopContinue s = Make(names[i], 1 + i, 14).AddComponent<stopContinue>();
			s.id = i + 1;
			s.playButton = play;
		}
		
		GameObject how = Make("howtoplay", 9, 1);
		GameObject panel = Make("howtoplay_panel", 5, 7);
		how.transform.localScale = new Vector3(2, 2, 1);
		// The button and the panel each hold the other as otherObj; only the panel has first set
		// to false.
		how.AddComponent<howtoplay>().otherObj = panel;
		howtoplay panelScript = panel.AddComponent<howtoplay>();
		panelScript.otherObj = how;
		panelScript.first = false;
		
		Make("mover", 5, 3).AddComponent<simple_move>();
		GameObject pulser = Make("pulser", 2, 2);
		pulser.transform.localScale = new Vector3(2, 2, 1);
		pulser.AddComponent<simple_scale>();
	}
	
	static string Show(params float[] v) {
		// Invariant culture and the 0.### format give at most three decimals with a dot, so
		// 11.5333 prints as 11.533 and 2 as 2.
		return "(" + string.Join(", ", v.Select(f => f.ToString("0.###", CultureInfo.InvariantCulture))) + ")";
	}
	
	static void Print() {
		// Scene order is insertion order, so clones from Instantiate print after the built
		// objects.
		foreach(GameObject g in Player.scene)
		{
			Transform t = g.transform;
			string line = g.name + (g.activeSelf ? "" : " (hidden)") + " at " + Show(t.position.x, t.position.y, t.position.z)
				+ " scale " + Show(t.localScale.x, t.localScale.y, t.localScale.z);
			Vector3 turn = t.rotation.eulerAngles;
			if(turn.x != 0 || turn.y != 0 || turn.z != 0) { line += " turned " + Show(turn.x, turn.y, turn.z); }
			if(g.renderer != null)
			{
				Material m = g.renderer.material;
				// A material without a texture prints an empty name rather than throwing.
				line += " texture " + m.mainTexture?.name + " offset " + Show(m.mainTextureOffset.x, m.mainTextureOffset.y);
			}
			if(g.audio != null && g.audio.isPlaying) { line += " playing " + g.audio.clip?.name; }
			TextMesh mesh = g.GetComponent<TextMesh>();
			if(mesh != null) { line += " text \"" + mesh.text + "\""; }
			Console.WriteLine(line);
		}
	}
	
	public static void Main() {
		Player.levels.Add(Build);
		Application.LoadLevel(0);
		Console.WriteLine("commands: click NAME, wait SECONDS");
		string input;
		while((input = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so extra spaces between words do no harm; any line that
			// is not exactly two words gets the usage message.
			string[] w = input.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float seconds = 0;
			if(w.Length == 2 && w[0] == "click")
			{
				if(!Player.Click(w[1])) { Console.WriteLine("no active object named " + w[1]); }
			}
			else if(w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				// Runs whole frames of 1/30 s: wait 0.5 gives 15 frames, while wait 0.01 rounds
				// 0.3 to no frame and only prints the scene.
				for(int i = 0; i < Math.Round(seconds * 30); i++) { Player.Frame(1 / 30f); }
			}
			else
			{
				Console.WriteLine("commands: click NAME, wait SECONDS");
				// Skips the scene print after an unknown command.
				continue;
			}
			Print();
			Console.WriteLine();
		}
	}
}
