/*
 * Steps through the tutorial as a state machine keyed on i_CurrentTut. Stages 1 to 4 show panels
 * the player must uncover. CurrentComplete or FoundBomb sets the feedback and starts a timer, and
 * Update shows the Next button when the timer runs out. BTN_NEXT then either hides the panels,
 * with OnPanelsHidden moving on, or leaves an example screen (21, 31, 41) for the next stage. The
 * farewell (5) leads to DoFinish.
 */
using UnityEngine;

public class TutorialBH : MonoBehaviour 
{
	public static 	TutorialBH 		Instance;
	public 			TutorialPanels	m_PNLs;
	public	 		UILabel 		lbl1;
	public 			UILabel 		lbl2;
	public 			GameObject 		go_BTN;

	public 			GameObject		go_Example1;
	public 			GameObject		go_Example2;
	public			GameObject		go_Example3;

	public 			GameObject		go_Bye;

	bool							b_Wait4Goal;
	float							f_elapsed;
	float							f_goal 				= 0.5f;
	/// <summary>
	/// Stages 1 to 4 use interactive panels, 21, 31 and 41 are the example screens after stages 2
	/// to 4, and 5 is the farewell.
	/// </summary>
	int 							i_CurrentTut 		= 1;

	void Awake()
	{
		Instance					= this;
	}

	void Start()
	{
	}

	void BeginTutorial()
	{
		TFGod						.ToggleTouch(false);
		go_BTN						.SetActive(false);
		i_CurrentTut 						= 1;
		lbl1.text 					= "Welcome to [FFCC00]Tap Strike [cc0000]BOOM![-]";
		m_PNLs.SetTut						(i_CurrentTut);
		m_PNLs.TogglePanels			(true, 1f);
	}

	public void OnPanelsShown()
	{
		switch(i_CurrentTut)
		{
		case 1:
		case 2:
		case 3:
		case 4:
			lbl2.text 			= "Tap on these panels to continue";
			// Panel taps and global touch are both turned on together here and both turned off in
			// CurrentComplete.
			PanelBH				.b_Touchable = true;
			TFGod				.ToggleTouch(true);
			break;
		}
		
	}

	public void OnPanelsHidden()
	{
		switch(i_CurrentTut)
		{
		case 1:
			i_CurrentTut++;
			lbl1.text 					= "Let's try with a column now.";
			m_PNLs.SetTut						(i_CurrentTut);
			m_PNLs.TogglePanels			(true, 1f);
			break;
		case 2:
			// Stage 2 has no panels of its own to show next; it switches to the crystal example
			// and waits for the Next button.
			i_CurrentTut				= 21;
			AudioStore.PlayS			("TUTORIAL", "Show");
			lbl1.text 					= "Look for [FFCC00]Double Crystals[-] and [009933]Triple Crystals[-]!";
			lbl2.text 					= "These add to the total. Find them all!";
			go_Example1					.SetActive(true);
			ShowNextWithDelay			(2f);
			break;
		case 3:
			i_CurrentTut				= 31;
			AudioStore.PlayS			("TUTORIAL", "Show");
			lbl1.text 					= "Beware of bombs! They also hide behind panels.";
			lbl2.text 					= "You will lose a life if you find one!";
			go_Example2					.SetActive(true);
			ShowNextWithDelay			(2f);
			break;
		case 4:
			i_CurrentTut				= 41;
			AudioStore.PlayS			("TUTORIAL", "Show");
			lbl1.text 					= "Here's something else: [FFCC00]you can strike panels[-]!";
			lbl2.text 					= "This is optional to use, but it helps!";
			go_Example3					.SetActive(true);
			ShowNextWithDelay			(3f);
			break;
		}
		
	}

	public void CurrentComplete()
	{
		TFGod						.ToggleTouch(false);
		PanelBH.b_Touchable 		= false;
		switch(i_CurrentTut)
		{
		case 1:
			AudioStore.PlayS		("TUTORIAL", "Complete", 1f, 0.75f);
			lbl1.text				= "Nice! All the panels add up to 5!";
			lbl2.text				= "The [FFCC00]Yellow Snitch[-]\ntells you how many points they add up!";
			break;
		case 2:
			AudioStore.PlayS		("TUTORIAL", "Complete", 1f, 0.75f);
			lbl1.text 				= "Good job! You found a [FFCC00]Double Crystal[-]!";
			lbl2.text				= string.Empty;
			break;
		case 3:
			AudioStore.PlayS		("TUTORIAL", "Complete", 1f, 0.75f);
			lbl1.text				= "Very good!";
			lbl2.text				= string.Empty;
			break;
		case 4:
			AudioStore.PlayS		("TUTORIAL", "Complete", 1f, 0.75f);
			lbl1.text 				= "Good job! You avoided the bomb!";
			lbl2.text				= "You must be becoming a pro already!";
			m_PNLs.FreezeAllPanels();
			ShowNextWithDelay(1f);
			break;
		}
		ShowNextWithDelay		(1f);
	}

	public void FoundBomb()
	{
		TFGod						.ToggleTouch(false);
		switch(i_CurrentTut)
		{
		case 4:
			lbl1.text 				= "OUCH! That's gotta hurt.";
			lbl2.text 				= "Remember to check the [CC0000]Red Snitches[-]\nto help you finish the level!";
			m_PNLs.FreezeAllPanels();
			ShowNextWithDelay(2f);
			break;
		}
	}

	void ShowNextWithDelay(float _delay)
	{
		// A call made while a wait is running replaces the goal but keeps the time already
		// counted.
		f_goal						= _delay;
		b_Wait4Goal 				= true;
	}

	void BTN_NEXT()
	{
		go_BTN						.SetActive(false);
		switch(i_CurrentTut)
		{
		case 1:
			lbl2.text 				= string.Empty;
			m_PNLs.TogglePanels		(false, 0f);
			break;
		case 2:
			lbl2.text 				= string.Empty;
			m_PNLs.TogglePanels		(false, 0f);
			break;
		case 21:
			lbl1.text 				= "Try it! Find all crystals with [FFCC00]2[-] and [009933]3[-]!";
			lbl2.text				= "( Remember, single crystals don't count! )";
			go_Example1				.SetActive(false);
			// The example closes and stage 3 panels are built and shown, and OnPanelsShown
			// re-enables touch.
			i_CurrentTut			= 3;
			m_PNLs.SetTut			(i_CurrentTut);
			m_PNLs.TogglePanels		(true, 1f);
			break;
		case 3:
			m_PNLs.TogglePanels		(false, 0f);
			break;
		case 31:
			lbl1.text 				= "There's a bomb here! Uncover all the panels\nbut NOT the bomb!";
			lbl2.text 				= "The [CC0000]Red Snitches[-]\ntell you how many bombs are there!";
			go_Example2				.SetActive(false);
			i_CurrentTut			= 4;
			m_PNLs.SetTut			(i_CurrentTut);
			m_PNLs.TogglePanels		(true, 1f);
			break;
		case 4:
			lbl1.text 				= string.Empty;
			lbl2.text 				= string.Empty;
			m_PNLs.TogglePanels		(false, 0f);
			break;
		case 41:
			lbl1.text 				= string.Empty;
			lbl2.text 				= string.Empty;
			go_Example3				.SetActive(false);
			i_CurrentTut			= 5;
			AudioStore.PlayS		("TUTORIAL", "End");
			go_Bye					.SetActive(true);
			ShowNextWithDelay		(2f);
			break;
		case 5:
			go_Bye					.SetActive(false);
			DoFinish				();
			break;
		}
	}

	void Update()
	{
		if (b_Wait4Goal)
		{
			if (f_elapsed < f_goal)
			{
				f_elapsed			+= Time.deltaTime;
				return;
			}
			b_Wait4Goal				= false;
			f_elapsed				= 0;

			// The player can tap again only once the delay ends, at the same moment the Next
			// button shows.
			TFGod					.ToggleTouch(true);
			go_BTN					.SetActive(true);
		}
	}

	void DoFinish()
	{
		// The first completion marks the tutorial done and goes to the intro scene; later runs
		// return to the title scene.
		if (!PlayerPrefs.HasKey("TutorialDone"))
		{
			PlayerPrefs.SetInt("TutorialDone", 1);
			TFGod.instance.TransitionTo						("Intro", 				gameObject, 0, "StartIntro");
		}
		else
		{
			TFGod.instance.TransitionTo						("Title", 				gameObject, 0, "AfterFadeFrom");
		}
	}
}
