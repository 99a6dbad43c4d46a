// A stand-in for the Unity engine: an animator that plays named states and sends their animation events.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, (float time, string function)[]> clips = new Dictionary<string, (float, string)[]>();
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state;
		float stateTime;
		int sent, plays;

		// Host side: a state's clip with its animation events (time, function name).
		public void AddClip(string stateName, params (float time, string function)[] events)
		{
			clips[stateName] = events;
		}

		public void Play(string stateName)
		{
			state = stateName;
			stateTime = 0;
			sent = 0;
			plays++;
		}

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }

		// Each event whose time has passed is sent to every component of the object.
		internal void Advance(float deltaTime)
		{
			if (state == null || !clips.TryGetValue(state, out var events)) return;
			stateTime += deltaTime;
			int play = plays;
			while (sent < events.Length && events[sent].time <= stateTime + 0.0001f && play == plays)
				gameObject.SendMessage(events[sent++].function);
		}
	}
}
