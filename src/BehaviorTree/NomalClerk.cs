using LianMap;
using VirtualHospitalManagerSystem;

namespace BehaviorTree
{
	/// <summary>
	/// A clerk's tree: takes the next patient waiting for the clerk's room, cures it for CURE_TIME
	/// seconds (less if sped up) and then has the clerk end the step (CureEndOperation).
	/// </summary>
	public class NomalClerk : BehaviorTreeBase, ISoluble<LianMapClerk>
	{
		public const float CURE_TIME = 5f;

		LianMapClerk _clerk;
		LianMapPatient _patient;

		public void ResetData(LianMapClerk owner)
		{
			_clerk = owner;
			_patient = null;
			StartRun();
		}

		public override void ClearData()
		{
			Terminate();
			_clerk = null;
			_patient = null;
		}

		/// <summary>
		/// Hands the tree, and the cure it is running, to another clerk (the Witcher's avatar).
		/// </summary>
		public void RebindClerk(LianMapClerk clerk)
		{
			_clerk = clerk;
		}

		protected override void OnMessage(BehaviorMessageData msg)
		{
		}

		protected override void OnTick(float deltaTime)
		{
			var room = _clerk.mBuilding;
			if (room == null || _clerk.data == null)
			{
				return;
			}
			if (_patient == null)
			{
				_patient = HospitalManagerSystem.instance.TakePatient(room.objType);
				if (_patient == null)
				{
					return;
				}
				_patient.SetCureTime(CURE_TIME);
				_patient.StartCure();
				if (_clerk.skillEffect != null)
				{
					_clerk.skillEffect.ChangeState(Anim2DState.Action);
				}
			}
			_patient.remainCureTime -= deltaTime;
			if (_patient.remainCureTime <= 0)
			{
				var patient = _patient;
				_patient = null;
				_clerk.CureEndOperation(patient, room.data.config.groupType == BuildGroupType.Reception);
			}
		}
	}
}
