using UnityEngine;
using BehaviorTree;

namespace LianMap
{
	/// <summary>
	/// A clerk working in a room (mBuilding, by default the room it stands in) on the NomalClerk tree.
	/// </summary>
	public class LianMapClerk : LianMapCreature
	{
		public ClerkInfo data;
		public Anim2DController skillEffect;
		public BuildingInteractionData mBuildingInteractionData;
		LianMapBuilding _building;

		public LianMapBuilding mBuilding
		{
			get
			{
				for (var t = transform.parent; _building == null && t != null; t = t.parent)
				{
					_building = t.GetComponent<LianMapBuilding>();
				}
				return _building;
			}
			set { _building = value; }
		}

		protected override void OnBehaviorAwake()
		{
			mainAI = PoolManager.instance.GetOrCreateInstance<NomalClerk, LianMapClerk>(this);
			depthParent = LianMapObjManager.instance;
		}

		public virtual ClerkInfo InitMyInfo(JsonValue json)
		{
			data = new ClerkInfo(json);
			data.BindClerk(this);
			return data;
		}

		/// <summary>
		/// Pays a finished cure step: building extra plus ability (nothing at reception), spends
		/// energy and sends CURE_END to the patient.
		/// </summary>
		public virtual void CureEndOperation(LianMapPatient patient, bool isReception = false)
		{
			var money = isReception ? 0 : mBuilding.data.GetCureProcessEndExtra() + data.ability + data.extraAbility;
			data.energy -= GlobalConfig.GetInstance().energyDownPerPatientCure;
			BehaviorMessageCenter.instance.SendMessage(patient, new BehaviorMessageData(BehaviorMsgType.CURE_END, 1, money, data.charm + data.extraCharm, (ulong)0, data.energy), true);
		}

		/// <summary>
		/// Starts (resuming where it was) or stops the clerk's tree.
		/// </summary>
		public void ChangedAIState(bool isOn)
		{
			if (mainAI == null)
			{
				return;
			}
			if (isOn)
			{
				mainAI.StartRun(true);
			}
			else
			{
				mainAI.Terminate();
			}
		}
	}
}
