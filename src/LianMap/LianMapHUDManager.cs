using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// The map's HUD layer (on the map object). While locker is set, buildings cannot be taken out
	/// of the warehouse.
	/// </summary>
	public class LianMapHUDManager : MonoBehaviour
	{
		static LianMapHUDManager _instance;
		public static LianMapHUDManager instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = LianMapObjManager.instance.GetComponent<LianMapHUDManager>();
				}
				return _instance;
			}
		}

		public bool locker;
	}
}
