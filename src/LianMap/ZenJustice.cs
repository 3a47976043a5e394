/*
 * Elite clerk that creates a ZenJusticeInfo from JSON, binds it to itself and replaces the base
 * awake setup with a pooled EliteClerk tree.
 */
using UnityEngine;
using BehaviorTree;

namespace LianMap
{
    public class ZenJustice : LianMapClerk
    {
        protected override void OnBehaviorAwake()
        {
            mainAI = PoolManager.instance.GetOrCreateInstance<BehaviorTree.EliteClerk, LianMapClerk>(this);
        }

        public override ClerkInfo InitMyInfo(JsonValue json)
        {
            data = new ZenJusticeInfo(json);
            data.BindClerk(this);
            return data;
        }
    }
}
