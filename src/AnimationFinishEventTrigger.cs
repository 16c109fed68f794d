using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(Animation))]
public class AnimationFinishEventTrigger : MonoBehaviour
{
	void Awake()
	{
		var animation = GetComponent<Animation>();
		// Adds an event at each clip's end that passes the clip name to OnFinishAnimationTrigger.
		// A clip is an asset that every copy shares, so a clip that has the event already is skipped.
		foreach (AnimationState animState in animation)
		{
			if (System.Array.Exists(animState.clip.events, e => e.functionName == "OnFinishAnimationTrigger"))
				continue;
			var ev = new AnimationEvent();
			ev.functionName = "OnFinishAnimationTrigger";
			ev.stringParameter = animState.clip.name;
			ev.time = animState.clip.length;
			animState.clip.AddEvent(ev);
		}
	}

	void OnFinishAnimationTrigger(string name)
	{
		if (OnFinishAnimation != null)
		{
			OnFinishAnimation(name);
		}
		// Needs an Animator on this object or a child.
		transform.GetComponentInChildren<Animator>().SetBool("Is_Angry", false);
	}

	public event System.Action<string> OnFinishAnimation;
}
