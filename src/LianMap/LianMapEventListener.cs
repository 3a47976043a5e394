using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// Receives taps on a map object; onClick gets the tapped object.
	/// </summary>
	public class LianMapEventListener : MonoBehaviour
	{
		public delegate void VoidDelegate(GameObject go);

		public VoidDelegate onClick;

		public static LianMapEventListener Add(GameObject go)
		{
			var listener = go.GetComponent<LianMapEventListener>();
			if (listener == null)
			{
				listener = go.AddComponent<LianMapEventListener>();
			}
			return listener;
		}
	}
}
