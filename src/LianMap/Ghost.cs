using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// The soul that rises from a dead person's place for a while and then goes away.
	/// </summary>
	public class Ghost : MonoBehaviour
	{
		const float LIFE_TIME = 2f;
		float _age;

		public static Ghost Create(GameObject source)
		{
			var go = new GameObject("Ghost");
			go.transform.SetParent(source.transform.parent, false);
			go.transform.localPosition = source.transform.localPosition;
			return go.AddComponent<Ghost>();
		}

		void Update()
		{
			_age += Time.deltaTime;
			transform.localPosition += new Vector3(0, 20 * Time.deltaTime, 0);
			if (_age >= LIFE_TIME)
			{
				Destroy(gameObject);
			}
		}
	}
}
