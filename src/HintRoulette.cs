/*
 * Moves a marker through five slots, one v3_Move per step, jumping back to v3_LimitStart after
 * v3_LimitEnd. currentNum counts the slot as 0 to 4. The steps slow down as the run ends, and when
 * the run finishes the object tells HintPanel. Bounce then starts a scale-and-fade chain that
 * reports to HintPanel twice more.
 */
using UnityEngine;

public class HintRoulette : MonoBehaviour 
{
	private UIWidget 	UIW;
	private Color		c_Base;
	private Color		c_Clear;
	public  string		str_Area;
	public  string		str_SFX;
	public 	float		f_goal 		= 0.01f;
	public 	int 		total 		= 40;
	public  Vector3		v3_Move;
	public  Vector3		v3_LimitStart;
	public  Vector3		v3_LimitEnd;
	public 	float 		f_elapsed;
	public 	int 		count;
	bool 				b_Roulette;
	/// <summary>
	/// currentNum stays matched to the slot only when v3_LimitEnd is four v3_Move steps past
	/// v3_LimitStart, because it wraps after 5 steps.
	/// </summary>
	public  int			currentNum;
	bool				b_Setup;

	void InnerSetup()
	{
		transform.localPosition	= v3_LimitStart;
		UIW						= transform.GetComponent<UIWidget>();
		c_Base					= UIW.color;
		c_Clear					= c_Base;
		c_Clear.a				= 0;
		b_Setup					= true;
	}

	void Update()
	{
		if (!b_Roulette)
		{
			return;
		}

		if (f_elapsed < f_goal)
		{
			f_elapsed += Time.deltaTime;
			return;
		}

		if (count == total)
		{
			b_Roulette 			= false;
		}
		else
		{

			DoStep				();
			// With total 40, the gap is 0.01 s until count 20, then 0.1 s, then 0.2 s from count
			// (int)(40/1.3) = 30, then 0.4 s from count 37; the step at count 40 is skipped and
			// ends the run.
			if (count == (total / 2))
				f_goal			= 0.1f;
			if (count == (int)(total / 1.3))
				f_goal			= 0.2f;
			if (count == total - 3)
				f_goal			= 0.4f;
		}

		f_elapsed				= 0;
		
		if (!b_Roulette)
		{
			HintPanel.Instance	.HRfinished();
		}
		else
		{
			count 				++;
			currentNum			++;

			if (currentNum == 5)
				currentNum		= 0;
		}
	}

	public void Setup(int _num)
	{
		if (!b_Setup)
			InnerSetup			();

		UIW						.color = c_Base;
		transform				.localPosition	= v3_LimitStart;
		count					= 0;
		total					= _num;
		f_goal					= 0.01f;
		currentNum				= 0;
		b_Roulette				= true;
	}

	public void StopRoulette()
	{
		// For example, total 40 and count 12 jump to count 37 at 0.4 s, leaving three slow steps;
		// a run already in its last three steps is left unchanged.
		if (count < total - 3)
		{
			count				= total - 3;
			f_goal				= 0.4f;
		}
	}

	public void Bounce()
	{
		UIW						.color = Color.yellow;
		// The marker turns yellow and scales back from 1.2 times its size over 0.4 s; HRbounced is
		// called now, not when the scale ends.
		iTween					.ScaleFrom(gameObject, iTween.Hash("scale", transform.localScale * 1.2f,	"time", 0.4f, "oncomplete", "OnBounced"));
		HintPanel.Instance		.HRbounced();
	}

	void OnBounced()
	{
		UIW						.color = Color.white;
		// The fade runs from white to the base color with alpha 0 over 0.2 s, and OnColoring
		// applies each value as it comes.
		iTween					.ValueTo(gameObject, iTween.Hash("from", UIW.color, "to", c_Clear, "time", 0.2f, 
																							"onupdate", "OnColoring", 
																							"oncomplete", "AfterColored"));
	}

	void OnColoring(Color c)
	{
		UIW						.color = c;
	}

	void AfterColored()
	{
		HintPanel.Instance		.HRcolored();
	}

	public void DoStep()
	{
		AudioStore.PlayS		(str_Area, str_SFX);

		// Unity's Vector3 equality allows a small tolerance, so float error that builds up from
		// repeated adds does not skip the wrap.
		if (transform.localPosition == v3_LimitEnd)
		{
			transform			.localPosition = v3_LimitStart;
		}
		else
		{
			transform			.localPosition = transform.localPosition + v3_Move;
		}
	}	

	public void ResetAll()
	{
		UIW						.color = c_Base;
	}
}
