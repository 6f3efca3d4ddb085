/*
 * Checks the game end to end: each test loads the example's level, drives it through Player with
 * clicks and fixed 1/30 s frames, and asserts on the scene. xUnit builds a new Jobs for every
 * test, so the constructor reloads level 0 each time and clones left by an earlier test are gone.
 * All timing comes from counting Frames calls, so asserted positions are tied to exact frame
 * counts after a click. The Click helper presses the play button and then overwrites its drawn
 * candy before any frame runs.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, through the example's scene loaded as level 0.
/// </summary>
public class Jobs {
	public Jobs() {
		// Levels and scene are static and shared by every test; clearing keeps Build at index 0
		// and stops the list growing with each new test.
		Player.levels.Clear();
		Player.levels.Add(Program.Build);
		Application.LoadLevel(0);
		// One frame lets every active script run Start before the test acts.
		Frames(1);
	}
	
	static void Frames(int count) {
		for(int i = 0; i < count; i++) { Player.Frame(1 / 30f); }
	}
	
	static void At(float x, float y, float z, Vector3 v) {
		// Precision 3 compares the values rounded to three decimals.
		Assert.Equal(x, v.x, 3);
		Assert.Equal(y, v.y, 3);
		Assert.Equal(z, v.z, 3);
	}
	
	// Clicks play, then fixes the candy the click drew so the popup starts with a known one.
	static scoreFlash Click(int id, float score) {
		Player.Click("button_play");
		button_play button = GameObject.Find("button_play").GetComponent<button_play>();
		button.clickbtnID = id;
		button.addScore = score;
		Frames(1);
		return GameObject.Find("scoreFlash(Clone)").GetComponent<scoreFlash>();
	}
	
	[Theory]
	[InlineData(20f, "+20")]
	[InlineData(0f, "0")]
	public void PlayClickSpawnsScorePopup(float score, string text) {
		scoreFlash flash = Click(1, score);
		Assert.Single(Player.scene, g => g.name == "scoreFlash(Clone)");
		GameObject candy = GameObject.Find("candy(Clone)");
		Assert.Same(flash.candyTxt[1], candy.renderer.material.mainTexture);
		// Expected y is 11.6 less 3 * 2 / 30, that is 11.4, one frame after the click.
		At(6.8f, 11.6f - 3 * 2 / 30f, -1.6f, candy.transform.position);
		At(6.8f, 11.6f, 0, GameObject.Find("star(Clone)").transform.position);
		
		// Sixteen frames after the click in all, counting the one inside Click.
		Frames(15);
		At(6.45f, 9.05f, 0, flash.transform.position);
		Assert.Equal(180, flash.transform.rotation.eulerAngles.y);
		Assert.Equal(text, flash.GetComponent<TextMesh>().text);
		Assert.True(flash.audio.isPlaying);
		Frames(1);
		Assert.True(flash.transform.position.y > 9.05f);
		Frames(30);
		// 47 frames, about 1.57 s, after the click the popup clone has left the scene.
		Assert.Null(GameObject.Find("scoreFlash(Clone)"));
	}
	
	[Fact]
	public void CatCandyFliesToCat() {
		scoreFlash flash = Click(3, 50);
		Vector3 cat = GameObject.Find("cat").transform.position;
		Assert.Same(flash.candyTxt[3], GameObject.Find("candy(Clone)").renderer.material.mainTexture);
		Frames(50);
		Assert.Null(GameObject.Find("candy(Clone)"));
		Assert.Equal("clip3", GameObject.Find("BG").audio.clip.name);
		At(cat.x, cat.y - 0.8f, cat.z + 1, GameObject.Find("cateffect(Clone)").transform.position);
	}
	
	[Fact]
	public void StopContinueRestart() {
		Player.Click("stop");
		Player.Click("button_play");
		Assert.Null(GameObject.Find("scoreFlash(Clone)"));
		Player.Click("continue");
		Player.Click("button_play");
		Assert.NotNull(GameObject.Find("scoreFlash(Clone)"));
		
		GameObject play = GameObject.Find("button_play");
		Player.Click("stop");
		// Restart reloads the level, so the earlier popup clone is gone and Find returns a new
		// button_play object.
		Player.Click("restart");
		Assert.Null(GameObject.Find("scoreFlash(Clone)"));
		Assert.NotSame(play, GameObject.Find("button_play"));
		Player.Click("button_play");
		Assert.NotNull(GameObject.Find("scoreFlash(Clone)"));
	}
	
	[Fact]
	public void HowToPlaySwapsButtonAndPanel() {
		GameObject how = GameObject.Find("howtoplay");
		AudioSource bg = GameObject.Find("BG").audio;
		Assert.Null(GameObject.Find("howtoplay_panel"));
		// SendMessage is called directly here, not Player.Click, so the state between mouse down
		// and mouse up can be checked; Click sends both at once.
		how.SendMessage("OnMouseDown");
		Assert.Equal("clip0", bg.clip.name);
		Assert.True(bg.isPlaying);
		At(1.8f, 1.8f, 1, how.transform.localScale);
		how.SendMessage("OnMouseUp");
		Assert.Null(GameObject.Find("howtoplay"));
		// The local variable still reaches the hidden object, which is why its scale can be read
		// although Find no longer returns it.
		At(2, 2, 1, how.transform.localScale);
		
		Assert.True(Player.Click("howtoplay_panel"));
		Assert.Equal("clip1", bg.clip.name);
		Assert.Null(GameObject.Find("howtoplay_panel"));
		Assert.Same(how, GameObject.Find("howtoplay"));
	}
	
	[Fact]
	public void SoundToggleSilencesMusicAndEffects() {
		soundSet icon = GameObject.Find("soundIcon").GetComponent<soundSet>();
		AudioSource title = GameObject.Find("title").audio;
		AudioSource board = GameObject.Find("boardBG").audio;
		Assert.Same(icon.setTexture[0], icon.renderer.material.mainTexture);
		Player.Click("soundIcon");
		Assert.Same(icon.setTexture[1], icon.renderer.material.mainTexture);
		Assert.False(title.isPlaying || board.isPlaying);
		GameObject.Find("BG").GetComponent<tile_BG>().soundPlay(2);
		Assert.False(GameObject.Find("BG").audio.isPlaying);
		scoreFlash flash = Click(0, 10);
		Frames(15);
		Assert.Equal("+10", flash.GetComponent<TextMesh>().text);
		Assert.False(flash.audio.isPlaying);
		
		Player.Click("soundIcon");
		Assert.Same(icon.setTexture[0], icon.renderer.material.mainTexture);
		Assert.True(title.isPlaying && board.isPlaying);
	}
	
	[Fact]
	public void BackgroundScrollsAndPlaysClips() {
		tile_BG tile = GameObject.Find("BG").GetComponent<tile_BG>();
		Material m = tile.renderer.material;
		Assert.Contains(m.mainTexture, tile.texture);
		Frames(9);
		// Ten frames have run since the load, the constructor's one included.
		Assert.Equal(-0.08f, m.mainTextureOffset.x, 4);
		Assert.Equal(-0.08f, m.mainTextureOffset.y, 4);
		tile.tileState = false;
		Frames(1);
		Assert.Equal(-0.08f, m.mainTextureOffset.x, 4);
		
		tile.soundPlay(4);
		Assert.Equal("clip4", tile.audio.clip.name);
		tile.audio.Stop();
		// Index 7 lies past clip0 to clip5, the six clips Build gives.
		tile.soundPlay(7);
		Assert.Equal("clip4", tile.audio.clip.name);
		Assert.True(tile.audio.isPlaying);
	}
	
	[Fact]
	public void MoverSwingsBetweenBounds() {
		Transform mover = GameObject.Find("mover").transform;
		// 59 frames since the load, counting the constructor's.
		Frames(58);
		Assert.Equal(5, mover.position.x);
		float min = 5, max = 5;
		// 600 frames, 20 s at 1/30 s, give time to reach both ends of the swing.
		for(int i = 0; i < 600; i++)
		{
			Frames(1);
			min = Math.Min(min, mover.position.x);
			max = Math.Max(max, mover.position.x);
		}
		// InRange is inclusive at both ends.
		Assert.InRange(max, 5.8f, 6);
		Assert.InRange(min, 4, 4.2f);
		Assert.Equal(3, mover.position.y);
	}
	
	// With scale_x off, x keeps its start scale 2: both bounds are 2.
	[Theory]
	[InlineData(true, 1.8f, 2.2f)]
	[InlineData(false, 2f, 2f)]
	public void PulserPulsesAroundStartScale(bool scaleX, float low, float high) {
		simple_scale pulser = GameObject.Find("pulser").GetComponent<simple_scale>();
		pulser.scale_x = scaleX;
		float min = 2, max = 2;
		// 300 frames are 10 s of game time.
		for(int i = 0; i < 300; i++)
		{
			Frames(1);
			min = Math.Min(min, pulser.transform.localScale.x);
			max = Math.Max(max, pulser.transform.localScale.x);
		}
		Assert.InRange(max, high - 0.1f, high);
		Assert.InRange(min, low, low + 0.1f);
		Assert.Equal(2, pulser.transform.localScale.y);
	}
}
