/*
 * Plays the tutorial twice from cleared prefs: a board of five panels, then the crystal, bomb and
 * strike steps, each advanced with BTN_NEXT. Both runs set TutorialDone, but only the first ends
 * on Intro, while the second ends on Title. Each run then restarts the program so the next one
 * begins on the Title screen.
 */
using UnityEngine;
using Xunit;

public class TutorialTests {
	static string Do(string _cmd){ return Program.Do(_cmd); }
	static void TapPanels(params int[] _panels){
		// The wait before lets the step become ready for taps, and the wait after lets its result
		// and message appear.
		Do("wait 2.1");
		foreach(int i in _panels){ Assert.Equal(string.Empty, Do("tap Pnl_" + i)); }
		Do("wait 3.5");
	}

	[Fact]
	public void TheTutorialRunsThroughTheBombToTheIntroThenToTheTitle(){
		Player.Unload();
		PlayerPrefs.DeleteAll();
		Program.Open();
		for(int _run = 0; _run < 2; _run++){
			Do("tap BTN_Tutorial");
			TapPanels(0, 1, 2, 3, 4);
			Assert.Contains("Tutorial/lbl1 Nice! All the panels add up to 5!", Do("show"));
			Do("tap BTN_NEXT");
			TapPanels(0, 1, 2, 3, 4);
			Assert.Contains("Tutorial/Board/Sl_P/Num 6", Do("show"));
			Do("tap BTN_NEXT");
			Do("wait 3");
			Assert.Contains("Tutorial/Example1 example_crystals", Do("show"));
			Do("tap BTN_NEXT");
			TapPanels(0, 1, 2, 3, 4);
			Assert.Contains("Tutorial/lbl1 Very good!", Do("show"));
			Do("tap BTN_NEXT");
			Do("wait 3");
			Do("tap BTN_NEXT");
			// Pnl_2 is the bomb on this board, and its reveal shows Pnl_1 holding a 3.
			TapPanels(2);
			string _show = Do("show");
			Assert.Contains("Tutorial/lbl1 OUCH! That's gotta hurt.", _show);
			Assert.Contains("Tutorial/Board/Pnl_1/Num 3", _show);
			Do("tap BTN_NEXT");
			Do("wait 4");
			Assert.Contains("Tutorial/Example3 example_strike", Do("show"));
			Do("tap BTN_NEXT");
			Do("wait 2.5");
			Assert.Contains("Tutorial/Bye bye", Do("show"));
			Do("tap BTN_NEXT");
			Do("wait 0.1");
			Assert.Null(GameObject.Find("Tutorial"));
			Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
			// Only the first run may reach Intro and only the second Title, which is how the tests
			// tell them apart.
			Assert.Equal(_run == 0, GameObject.Find("Intro") != null);
			Assert.Equal(_run == 1, GameObject.Find("Title") != null);
			// the Intro placeholder leads nowhere: a new start
			Player.Unload();
			Program.Open();
		}
	}
}
