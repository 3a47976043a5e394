using System.Collections.Generic;
using LianMap;

namespace VirtualHospitalManagerSystem
{
	/// <summary>
	/// Keeps the patients waiting for each room type, in the order they came. A patient registers
	/// for the room of its current step once its info is set (CheckNext).
	/// </summary>
	public class HospitalManagerSystem
	{
		public static readonly HospitalManagerSystem instance = new HospitalManagerSystem();

		readonly Dictionary<LianMapObjType, List<LianMapPatient>> _waiting = new Dictionary<LianMapObjType, List<LianMapPatient>>();

		/// <summary>
		/// Queues the patient for the room of its current step and tells it whether such a room
		/// is on the map.
		/// </summary>
		public void Registering(LianMapPatient patient)
		{
			if (patient.data == null)
			{
				return;
			}
			Remove(patient);
			var type = patient.currentProcess;
			List<LianMapPatient> list;
			if (!_waiting.TryGetValue(type, out list))
			{
				_waiting[type] = list = new List<LianMapPatient>();
			}
			list.Add(patient);
			if (LianMapDataManager.instance.GetObjListByType(type) != null)
			{
				patient.IHaveFoundMyTargetBuild();
			}
			else
			{
				patient.WhereShouldIGo();
			}
		}

		/// <summary>
		/// The first patient waiting for a room of this type, taken off the queue; null when none.
		/// </summary>
		public LianMapPatient TakePatient(LianMapObjType type)
		{
			List<LianMapPatient> list;
			if (!_waiting.TryGetValue(type, out list))
			{
				return null;
			}
			list.RemoveAll(patient => patient == null);
			if (list.Count == 0)
			{
				return null;
			}
			var first = list[0];
			list.RemoveAt(0);
			return first;
		}

		public void KickOutAPatient(LianMapPatient patient)
		{
			Remove(patient);
		}

		public void YouAreAlreadyDie(LianMapPatient patient)
		{
			Remove(patient);
		}

		void Remove(LianMapPatient patient)
		{
			foreach (var list in _waiting.Values)
			{
				list.Remove(patient);
			}
		}
	}
}
