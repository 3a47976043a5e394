using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// A tap target on the map that plays clickAnim and runs onClick.
	/// </summary>
	public class LianMapCustomClick : MonoBehaviour
	{
		public AnimationClip clickAnim;
		public SystemDelegate.VoidDelegate onClick;
	}
}
