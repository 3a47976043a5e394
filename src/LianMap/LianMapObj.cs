using UnityEngine;

namespace LianMap
{
	/// <summary>
	/// Anything placed on the hospital map. lianPos is its map position, gridPos the cell it stands on;
	/// objType (set by the view) is how LianMapDataManager finds it. A tap on it runs OnEventClick.
	/// </summary>
	public class LianMapObj : MonoBehaviour
	{
		/// <summary>Size of one map cell in local units.</summary>
		public const float CELL_SIZE = 32f;

		public LianMapObjType objType = LianMapObjType.None;
		public Vector2 gridPos;
		Vector2 _lianPos;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }

		public Vector2 lianPos
		{
			get { return _lianPos; }
			set
			{
				_lianPos = value;
				gridPos = new Vector2(Mathf.RoundToInt(value.x), Mathf.RoundToInt(value.y));
				transform.localPosition = new Vector3(value.x * CELL_SIZE, value.y * CELL_SIZE, 0);
			}
		}

		protected void Awake()
		{
			LianMapDataManager.instance.AddObj(this);
			LianMapEventListener.Add(gameObject).onClick = OnEventClick;
			OnBehaviorAwake();
		}

		protected void OnDestroy()
		{
			OnObjDestroy();
		}

		protected virtual void OnBehaviorAwake()
		{
		}

		public void DestroyThisObj(bool immediate)
		{
			if (immediate)
			{
				DestroyImmediate(gameObject);
			}
			else
			{
				Destroy(gameObject);
			}
		}

		public virtual void OnEventClick(GameObject obj)
		{
		}

		/// <summary>
		/// Whether a tap on the map path may go through this object.
		/// </summary>
		public virtual bool PathClickCheck()
		{
			return true;
		}

		protected virtual void OnObjDestroy()
		{
			LianMapDataManager.instance.RemoveObj(this);
		}

		/// <summary>
		/// Called when the building holding this object is lifted up.
		/// </summary>
		public virtual void OnUp()
		{
		}
	}
}
