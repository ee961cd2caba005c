// Stand-in for PlayMaker (visual state machines): the PlayMakerFSM component and its
// HutongGames.PlayMaker.Fsm. The machines' own states are not rebuilt: the Fsm records whether it
// runs (started with the component's Start, then by Start/Stop) and every event it was sent.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		public bool RestartOnEnable;
		public readonly List<string> Events = new List<string>();

		public bool Started { get; private set; }

		public void Start()
		{
			this.Started = true;
		}

		public void Stop()
		{
			this.Started = false;
		}

		public void Event(string eventName)
		{
			this.Events.Add(eventName);
		}
	}
}

public class PlayMakerFSM : MonoBehaviour
{
	private readonly HutongGames.PlayMaker.Fsm fsm = new HutongGames.PlayMaker.Fsm();

	public HutongGames.PlayMaker.Fsm Fsm
	{
		get
		{
			return this.fsm;
		}
	}

	private void Start()
	{
		this.fsm.Start();
	}

	public void SendEvent(string eventName)
	{
		this.fsm.Event(eventName);
	}
}
