/*
 * Elite clerk that creates an OrianaInfo from JSON, binds it to itself and replaces the base awake
 * setup with a pooled EliteClerk tree.
 */
using UnityEngine;
using BehaviorTree;

namespace LianMap
{
    public class Oriana : LianMapClerk
    {
        protected override void OnBehaviorAwake()
        {
            mainAI = PoolManager.instance.GetOrCreateInstance<BehaviorTree.EliteClerk, LianMapClerk>(this);
        }

        public override ClerkInfo InitMyInfo(JsonValue json)
        {
            data = new OrianaInfo(json);
            data.BindClerk(this);
            return data;
        }
    }
}
