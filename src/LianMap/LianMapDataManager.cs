using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// What is where on the map: the objects of each type, the fires, the entrances where newcomers
	/// are born (Config/MapConfig "bornPos") and, while it is on, a recorder of who stands on which cell.
	/// </summary>
	public class LianMapDataManager
	{
		public static readonly LianMapDataManager instance = new LianMapDataManager();

		readonly Dictionary<LianMapObjType, List<LianMapObj>> _objs = new Dictionary<LianMapObjType, List<LianMapObj>>();
		readonly Dictionary<Vector2, List<LianMapObj>> _posRecorder = new Dictionary<Vector2, List<LianMapObj>>();
		List<Vector2> _bornPos;

		public Vector2 GetRandomBornPos()
		{
			if (_bornPos == null)
			{
				_bornPos = new List<Vector2>();
				foreach (var pos in JObject.Parse(Resources.Load<TextAsset>("Config/MapConfig").text)["bornPos"])
				{
					_bornPos.Add(new Vector2((float)pos[0], (float)pos[1]));
				}
			}
			return _bornPos[Random.Range(0, _bornPos.Count)];
		}

		public void AddObj(LianMapObj obj)
		{
			List<LianMapObj> list;
			if (!_objs.TryGetValue(obj.objType, out list))
			{
				_objs[obj.objType] = list = new List<LianMapObj>();
			}
			list.Add(obj);
		}

		public void RemoveObj(LianMapObj obj)
		{
			List<LianMapObj> list;
			if (_objs.TryGetValue(obj.objType, out list))
			{
				list.Remove(obj);
			}
		}

		/// <summary>
		/// The live objects of a type, or null when there is none.
		/// </summary>
		public List<LianMapObj> GetObjListByType(LianMapObjType type)
		{
			List<LianMapObj> list;
			if (!_objs.TryGetValue(type, out list))
			{
				return null;
			}
			list.RemoveAll(obj => obj == null);
			return list.Count > 0 ? list : null;
		}

		public bool HasFire(Vector2 pos)
		{
			var fires = GetObjListByType(LianMapObjType.Fire);
			return fires != null && fires.Exists(fire => fire.gridPos == pos);
		}

		public void ClearPosRecorder()
		{
			_posRecorder.Clear();
		}

		public void AddObjToPosRecorder(Vector2 pos, LianMapObj obj)
		{
			List<LianMapObj> list;
			if (!_posRecorder.TryGetValue(pos, out list))
			{
				_posRecorder[pos] = list = new List<LianMapObj>();
			}
			list.Add(obj);
		}

		public void RemoveObjFromPosRecorder(Vector2 pos, LianMapObj obj)
		{
			List<LianMapObj> list;
			if (_posRecorder.TryGetValue(pos, out list))
			{
				list.Remove(obj);
			}
		}
	}
}
