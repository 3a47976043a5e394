using LianMap;

namespace BehaviorTree
{
	/// <summary>
	/// A patient's tree. It acts on its messages: CURE_END pays and moves the patient to its next
	/// step, GO_HOME cures it, CURE_SPEED_UP ends the running cure time, GOOD_NIGHT pauses the tree
	/// until YOU_BUILDING_UP.
	/// </summary>
	public class NomalPatient : BehaviorTreeBase, ISoluble<LianMapPatient>
	{
		protected LianMapPatient patient;

		public void ResetData(LianMapPatient owner)
		{
			patient = owner;
			StartRun();
		}

		public override void ClearData()
		{
			Terminate();
			patient = null;
		}

		protected override void OnMessage(BehaviorMessageData msg)
		{
			switch (msg.type)
			{
				case BehaviorMsgType.CURE_END:
					var coins = msg.GetInt(1);
					if (coins > 0)
					{
						KnapsackManager.GetInstance().AddItem(KnapsackType.Coin, coins);
						EventNotificationCenter.GetInstance().Broadcast<int>("cure_income", coins);
					}
					patient.data.cureProcess += msg.GetInt(0);
					patient.CureEnd();
					patient._currentProcess++;
					patient.CheckNext();
					break;
				case BehaviorMsgType.GO_HOME:
					patient.data.UpdateState(LianMapObjState.CureSuccess);
					break;
				case BehaviorMsgType.CURE_SPEED_UP:
					patient.remainCureTime = 0;
					break;
				case BehaviorMsgType.GOOD_NIGHT:
					paused = true;
					break;
				case BehaviorMsgType.YOU_BUILDING_UP:
					paused = false;
					break;
			}
		}
	}
}
