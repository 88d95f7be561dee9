/*
 * These tests drive the whole game through Program.Do text commands (tap, press, release, wait,
 * show) and check the resulting scene, labels, prefs and audio. Each test starts from Open, which
 * clears the saved player and prefs and reopens the program; Play then goes on to the board.
 * Checks read the live board through PanelManager.Instance.a_Nums, where the tests treat 1 as
 * empty, 2 and 3 as crystals and 4 as a bomb. Because the scene and its singletons are static and
 * shared, each test depends on Open resetting them first.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// The tests read the reply this way: an accepted tap gives an empty string, a refused one a
	/// notice such as "touch is off\n", and "show" gives one line per shown object as path, name
	/// and text.
	/// </summary>
	static string Do(string _cmd){ return Program.Do(_cmd); }
	/// <summary>
	/// The array is fetched anew on each access, so a reference kept before a new stage still
	/// points at the old board.
	/// </summary>
	static int[,] Nums { get { return PanelManager.Instance.a_Nums; } }

	// A fresh start on the Title screen, with the prefs given as key, value pairs.
	static void Open(params object[] _prefs){
		Player.Unload();
		// Prefs are cleared before Program.Open and the given ones set after, so the opening sees
		// only these values and nothing from an earlier test.
		PlayerPrefs.DeleteAll();
		for(int i = 0; i < _prefs.Length; i += 2){ PlayerPrefs.SetInt((string)_prefs[i], (int)_prefs[i + 1]); }
		// Online by default; the shop test switches it off and back on mid-test.
		YT_Connect.IsOnline = true;
		Program.Open();
	}
	static void Play(params object[] _prefs){
		Open(_prefs);
		Do("tap BTN_Play");
		Do("wait 1");
	}
	// Names of the board's panels holding _num.
	static string[] Panels(int _num){
		// k runs over the board row by row; for example, k = 7 gives row 1 and column 2, so
		// "Pnl_F1C2".
		return Enumerable.Range(0, 25).Where(k => Nums[k / 5, k % 5] == _num).Select(k => "Pnl_F" + k / 5 + "C" + k % 5).ToArray();
	}
	static PanelBH Panel(string _name){ return GameObject.Find(_name).GetComponent<PanelBH>(); }
	/// <summary>
	/// GetComponentsInChildren includes the object itself, so this is its own label if it has one,
	/// else the first one below it.
	/// </summary>
	static string Text(string _name){ return GameObject.Find(_name).transform.GetComponentsInChildren<UILabel>()[0].text; }

	[Fact]
	public void PlayOpensTheGameOnLevelOne(){
		Open();
		Assert.Contains("Title/BTN_Play button", Do("show"));
		Do("tap BTN_Play");
		Do("wait 1");
		string _show = Do("show");
		Assert.DoesNotContain("Title/", _show);
		Assert.Contains("Game/Level Level 1", _show);
		Assert.Equal(25, _show.Split('\n').Count(l => l.StartsWith("Game/Board/Pnl_")));
		Assert.Equal(20, _show.Split('\n').Count(l => l.StartsWith("Game/Board/Sl") && l.Contains("/Num ")));
	}

	[Fact]
	public void UncoveringEveryCrystalClearsTheStageUpToLevelTen(){
		Play();
		int _score = 0;
		for(int _lvl = 1; _lvl <= 11; _lvl++){
			// The label stops at 10, so the eleventh pass checks that the stage after level 10
			// still reads "Level 10".
			Assert.Equal("Level " + System.Math.Min(_lvl, 10), Text("Level"));
			for(int i = 0; i < 5; i++){
				// Column markers show the sum of the column's non-bomb numbers, and row markers
				// show how many bombs the row holds.
				Assert.Equal(Enumerable.Range(0, 5).Where(j => Nums[j, i] < 4).Sum(j => Nums[j, i]).ToString(), Text("SlV_P0_C" + i));
				Assert.Equal(Enumerable.Range(0, 5).Count(j => Nums[i, j] == 4).ToString(), Text("SlH_B0_F" + i));
			}
			string[] _crystals = Panels(2).Concat(Panels(3)).ToArray();
			int _sum = Panels(2).Length * 2 + Panels(3).Length * 3;
			// The counter reads uncovered 3-panels over all 3-panels on the board.
			Assert.Equal("0/" + Panels(3).Length, Text("Triple"));
			foreach(string _p in _crystals){
				Assert.Equal(string.Empty, Do("tap " + _p));
				Assert.True(Panel(_p).IsUncovered());
			}
			Assert.Equal(Panels(3).Length + "/" + Panels(3).Length, Text("Triple"));
			// every crystal adds 100 a point, and the bonus as much again
			_score += _sum * 200;
			Assert.Equal("Score " + _score, Text("Score"));
			// This gives the next stage time to load before the loop reads the new board.
			Do("wait 2.5");
		}
	}

	[Fact]
	public void ABombCostsALifeRevealsTheBoardAndTheThirdEndsTheGame(){
		Play();
		// The count starts at 2 because, after the first bomb, the label already reads "Lives 2".
		for(int _lives = 2; _lives >= 0; _lives--){
			int[,] _old = Nums;
			string _empty = Panels(1)[0];
			Do("tap " + Panels(4)[0]);
			// While the board is revealed after a bomb, taps are refused.
			Assert.Equal("touch is off\n", Do("tap " + _empty));
			Do("wait 2");
			if(_lives == 0){ break; }
			Assert.Equal("Lives " + _lives, Text("Lives"));
			// The revealed board shows the empty panel's number even though that panel stays
			// covered.
			Assert.Contains("Game/Board/" + _empty + "/Num 1", Do("show"));
			Assert.False(Panel(_empty).IsUncovered());
			Do("wait 2.5");
			// A new stage replaces the board array, and the tap that follows proves input is back.
			Assert.NotSame(_old, Nums);
			Do("tap " + Panels(1).Last());
			Assert.True(Panel(Panels(1).Last()).IsUncovered());
		}
		// The third bomb leads back to the Title screen with no Game objects left.
		string _show = Do("show");
		Assert.Contains("Title/BTN_Play", _show);
		Assert.DoesNotContain("Game/", _show);
	}

	[Fact]
	public void MarkModeMarksWithoutOpening(){
		Play();
		string _p = Panels(1)[0];
		Do("tap BTN_Mark");
		Do("tap " + _p);
		Assert.True(Panel(_p).b_Marked);
		Assert.Contains("Game/Board/" + _p + "/Mark mark", Do("show"));
		Do("tap " + _p);
		Assert.False(Panel(_p).b_Marked);
		Assert.False(Panel(_p).IsUncovered());
		PanelManager.Instance.DoHintOnRow(Panel(_p).GetRow());
		// A panel hinted by DoHintOnRow can no longer take a mark.
		Do("tap " + _p);
		Assert.False(Panel(_p).b_Marked);
		Do("tap BTN_Mark");
		// With mark mode off, the tap opens the panel; with it back on, an uncovered panel takes
		// no mark, and only one panel counts as opened.
		Do("tap " + _p);
		Assert.True(Panel(_p).IsUncovered());
		Do("tap BTN_Mark");
		Do("tap " + _p);
		Assert.False(Panel(_p).b_Marked);
		Assert.Equal(1, PanelManager.Instance.GetOpenedPanels());
	}

	[Fact]
	public void PressingAMarkerShowsItsGuide(){
		Play();
		Do("press SlV_P0_C2");
		GameObject _guide = GameObject.Find("Guide");
		// A vertical marker lines the guide up on x and a horizontal one on y; the second Find
		// only succeeds if the guide is active again, since Find skips inactive objects.
		Assert.Equal(GameObject.Find("SlV_P0_C2").transform.position.x, _guide.transform.position.x);
		Do("release SlV_P0_C2");
		Assert.False(_guide.activeSelf);
		Do("press SlH_B0_F3");
		Assert.Equal(GameObject.Find("SlH_B0_F3").transform.position.y, GameObject.Find("Guide").transform.position.y);
	}

	[Fact]
	public void AHintSpinsTheRoulettesAndRevealsARowAndAColumn(){
		// With this pref set the player holds one hint, as the "x 1" label shows; tapping NO
		// closes the window without using it.
		Play("TutorialSet", 1);
		Do("tap BTN_Hint");
		Do("wait 0.5");
		Do("tap BTN_NO");
		Do("wait 0.5");
		Assert.DoesNotContain("BTN_YES", Do("show"));
		Do("tap BTN_Hint");
		Do("wait 0.5");
		Assert.Contains("Game/HintPanel/Window/Num x 1", Do("show"));
		Do("tap BTN_YES");
		Do("wait 0.5");
		// Tapping YES spends the hint, taking the count to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialSet"));
		Assert.Contains("Game/HintPanel/Roulette/RouletteRow roulette", Do("show"));
		Do("tap BTN_StopRoulette");
		Do("wait 3");
		int _row = HintPanel.Instance.hr_ROW.currentNum, _col = HintPanel.Instance.hr_COL.currentNum;
		for(int k = 0; k < 25; k++){
			// Exactly the panels in the stopped row or column are hinted.
			Assert.Equal(k / 5 == _row || k % 5 == _col, Panel("Pnl_F" + k / 5 + "C" + k % 5).b_Hinted);
		}
		Assert.Equal(string.Empty, Do("tap BTN_Hint"));
	}

	[Fact]
	public void TheHintShopGivesAVideoHintAndNothingUnpaid(){
		Play();
		Do("tap BTN_Hint");
		Do("wait 0.5");
		// Without the pref there are no hints, so no YES button is offered.
		Assert.DoesNotContain("BTN_YES", Do("show"));
		Do("tap BTN_More");
		Do("wait 1");
		Do("tap BTN_HintDLC");
		// An unfinished purchase adds no hint.
		Assert.Contains("FBLabel1 Transaction not finished!", Do("show"));
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialSet"));
		Do("tap BTN_Close");
		Do("wait 1");
		Assert.Contains("Game/HintPanel/Window/GetHints/BTN_More", Do("show"));
		YT_Connect.IsOnline = false;
		Do("tap BTN_More");
		Do("wait 1");
		Assert.Contains("FBLabel1 Sorry! Your device is not online!", Do("show"));
		Do("tap BTN_Close");
		Do("wait 1");
		YT_Connect.IsOnline = true;
		Do("tap BTN_More");
		Do("wait 1");
		Do("tap BTN_PlayHintVideo");
		Assert.Contains("FBLabel2 You got an extra hint!", Do("show"));
		Do("tap BTN_Close");
		Do("wait 1.5");
		// After the video hint is closed, the roulette starts at once.
		Assert.Contains("Game/HintPanel/BTN_StopRoulette", Do("show"));
	}

	[Fact]
	public void PauseHalvesTheMusicAndHoldsThePanels(){
		Play();
		StringWriter _log = new StringWriter();
		// The donate link is written to the error stream, so that stream is captured to check it.
		System.Console.SetError(_log);
		string _p = Panels(1)[0];
		Do("tap BTN_Pause");
		Do("wait 0.5");
		Assert.Equal(0.5f, MusicStore.Instance.audio.volume);
		Assert.Contains("Game/Pause/Options/BTN_Music", Do("show"));
		Do("tap " + _p);
		// While paused, taps on panels do nothing.
		Assert.False(Panel(_p).IsUncovered());
		Do("tap BTN_Donate");
		Assert.Contains("justgiving", _log.ToString());
		Do("tap BTN_Continue");
		Do("wait 0.5");
		Assert.Equal(1f, MusicStore.Instance.audio.volume);
		Assert.DoesNotContain("Game/Pause/", Do("show"));
		Do("tap " + _p);
		Assert.True(Panel(_p).IsUncovered());
		Do("tap BTN_Pause");
		Do("wait 0.5");
		Do("tap BTN_Title");
		Do("wait 0.1");
		Assert.Contains("Title/BTN_Play", Do("show"));
	}

	[Fact]
	public void TheMusicButtonStopsAndStartsTheMusic(){
		Play();
		Assert.True(MusicStore.IsPlaying());
		Do("tap BTN_Pause");
		Do("wait 0.5");
		Do("tap BTN_Music");
		Assert.False(MusicStore.IsPlaying());
		// The pref reads 1 with the music off and 0 with it on.
		Assert.Equal(1, PlayerPrefs.GetInt("MusicState"));
		Do("tap BTN_Music");
		Assert.True(MusicStore.IsPlaying());
		Assert.Equal(0, PlayerPrefs.GetInt("MusicState"));
		MusicStore.doPitchDown();
		Do("wait 1");
		MusicStore.doPitchUp();
		Do("wait 0.5");
		// A pitch down followed by a pitch up must bring volume and pitch back to 1.
		Assert.Equal(1f, MusicStore.Instance.audio.volume);
		Assert.Equal(1f, MusicStore.Instance.audio.pitch);
	}

	[Fact]
	public void ParticlesRemoveThemselves(){
		Play();
		Do("tap " + Panels(2).Concat(Panels(3)).First());
		Do("tap " + Panels(1)[0]);
		// A crystal tap and an empty tap together leave three particle objects, and all of them
		// are gone after 1.5 seconds.
		Assert.Equal(3, Object.FindObjectsOfType<ParticleAutoDestroy>().Length);
		Do("wait 1.5");
		Assert.Empty(Object.FindObjectsOfType<ParticleAutoDestroy>());
	}
}
