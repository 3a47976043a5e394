using LianMap;
using UnityEngine;

namespace BehaviorTree
{
	/// <summary>
	/// The UFO's tree: it flies to the garbage on the map, one piece after another, and takes it away.
	/// </summary>
	public class UFOBehavior : BehaviorTreeBase, ISoluble<UFO>
	{
		/// <summary>Cells per second.</summary>
		const float SPEED = 2f;

		UFO _ufo;

		public void ResetData(UFO owner)
		{
			_ufo = owner;
			StartRun();
		}

		public override void ClearData()
		{
			Terminate();
			_ufo = null;
		}

		protected override void OnMessage(BehaviorMessageData msg)
		{
		}

		protected override void OnTick(float deltaTime)
		{
			if (_ufo.target == null)
			{
				var garbage = LianMapDataManager.instance.GetObjListByType(LianMapObjType.Garbage);
				if (garbage == null)
				{
					return;
				}
				_ufo.target = (Garbage)garbage[0];
			}
			var from = _ufo.lianPos;
			var to = _ufo.target.lianPos;
			var dist = Vector3.Distance(from, to);
			if (dist > SPEED * deltaTime)
			{
				var k = SPEED * deltaTime / dist;
				_ufo.lianPos = new Vector2(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k);
				return;
			}
			_ufo.lianPos = to;
			_ufo.target.DestroyThisObj(false);
			_ufo.target = null;
		}
	}
}
