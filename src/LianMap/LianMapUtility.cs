using UnityEngine;

namespace LianMap
{
	public static class LianMapUtility
	{
		/// <summary>
		/// Instantiates the map view at Resources path under parent, standing on gridPos.
		/// </summary>
		public static LianMapObj CreateObj(string path, Transform parent, Vector2 gridPos)
		{
			var go = (GameObject)Object.Instantiate(Resources.Load(path), parent);
			var obj = go.GetComponent<LianMapObj>();
			obj.lianPos = gridPos;
			return obj;
		}
	}
}
