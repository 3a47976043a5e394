using UnityEngine;
using BehaviorTree;

namespace LianMap
{
	/// <summary>
	/// A map object that acts: its behaviour tree (mainAI) runs from Update through UpdateOperate,
	/// and moving onto another cell calls OnPosChanged and OnGridPosUpdate.
	/// </summary>
	public class LianMapCreature : LianMapObj
	{
		public BehaviorTreeBase mainAI;
		public LianMapObjManager depthParent;
		public Anim2DController animCtrl;
		public PersonHudController personHud;
		Vector2 _lastGridPos;

		public virtual Identity identity { get { return Identity.None; } }

		protected void Update()
		{
			if (gridPos != _lastGridPos)
			{
				var last = _lastGridPos;
				_lastGridPos = gridPos;
				OnPosChanged(last, gridPos);
				OnGridPosUpdate();
			}
			UpdateOperate();
		}

		protected virtual void UpdateOperate()
		{
			if (mainAI != null)
			{
				mainAI.Tick(Time.deltaTime);
			}
		}

		protected virtual void OnPosChanged(Vector2 lastPos, Vector2 newPos)
		{
		}

		public virtual void OnGridPosUpdate()
		{
		}

		/// <summary>
		/// Goes on to whatever comes after the current step.
		/// </summary>
		public virtual void CheckNext()
		{
		}

		protected override void OnObjDestroy()
		{
			base.OnObjDestroy();
			if (mainAI != null)
			{
				PoolManager.instance.Recycle(mainAI);
				mainAI = null;
			}
		}

		public void ClearHudState()
		{
			personHud.ClearState();
		}

		public void RegisterHudState(PersonHudController.PersonState state)
		{
			personHud.RegisterState(state);
		}

		public void ReleaseHudState(PersonHudController.PersonState state)
		{
			personHud.ReleaseState(state);
		}

		public void RegisterSpeedUpHud()
		{
			personHud.ShowSpeedUp(true);
		}
	}
}
