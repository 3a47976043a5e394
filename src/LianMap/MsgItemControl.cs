using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// The research-item bubble a patient can carry (LianMapPatient.scienceItem).
	/// </summary>
	public class MsgItemControl : MonoBehaviour
	{
	}
}
