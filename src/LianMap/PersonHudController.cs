using System.Collections.Generic;
using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// The bubble over a person: every registered mood at once, plus the speed-up sign while a cure
	/// can be sped up. Shown as the text of its UILabel.
	/// </summary>
	public class PersonHudController : MonoBehaviour
	{
		public enum PersonState
		{
			Abuse,
			Dying,
			Die,
			Confusion,
			Angry,
			Fear,
			Cold,
			Thirst,
			Defecate,
			Happy
		}

		List<PersonState> _states;
		public List<PersonState> states { get { return _states ?? (_states = new List<PersonState>()); } }
		public bool speedUp { get; private set; }

		public void RegisterState(PersonState state)
		{
			if (!states.Contains(state))
			{
				states.Add(state);
			}
			Refresh();
		}

		public void ReleaseState(PersonState state)
		{
			states.Remove(state);
			Refresh();
		}

		public void ClearState()
		{
			states.Clear();
			speedUp = false;
			Refresh();
		}

		public void ShowSpeedUp(bool show)
		{
			speedUp = show;
			Refresh();
		}

		public void CloneFrom(PersonHudController other)
		{
			states.Clear();
			states.AddRange(other.states);
			speedUp = other.speedUp;
			Refresh();
		}

		void Refresh()
		{
			var label = GetComponent<UILabel>();
			if (label == null)
			{
				label = gameObject.AddComponent<UILabel>();
			}
			label.text = string.Join(" ", states) + (speedUp ? " SpeedUp" : "");
		}
	}
}
