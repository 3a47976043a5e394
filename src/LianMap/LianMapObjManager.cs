using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// The hospital map object: objParent holds the creatures and rooms, underParent what lies on
	/// the floor. The first use loads it (Resources "Map/LianMap") when no map is in the scene.
	/// </summary>
	public class LianMapObjManager : MonoBehaviour
	{
		const string MAP_PATH = "Map/LianMap";

		static LianMapObjManager _instance;
		public static LianMapObjManager instance
		{
			get
			{
				if (_instance == null)
				{
					var map = (GameObject)Instantiate(Resources.Load(MAP_PATH));
					map.name = "LianMap";
					_instance = map.GetComponent<LianMapObjManager>();
				}
				return _instance;
			}
		}

		public Transform objParent;
		public Transform underParent;

		void Awake()
		{
			_instance = this;
		}
	}
}
