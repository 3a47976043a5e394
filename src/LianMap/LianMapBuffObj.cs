using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// The icon of the buff that just acted on a patient (sprite named after the buff).
	/// </summary>
	public class LianMapBuffObj : MonoBehaviour
	{
		public PatientBuffType type;

		public static LianMapBuffObj Create(PatientBuffType type, GameObject parent)
		{
			var go = new GameObject("Buff");
			go.transform.SetParent(parent.transform, false);
			go.AddComponent<UISprite>().spriteName = "buff_" + type;
			var buff = go.AddComponent<LianMapBuffObj>();
			buff.type = type;
			return buff;
		}
	}
}
