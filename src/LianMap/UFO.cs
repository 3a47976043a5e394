/*
 * Map creature that Create spawns at a random born position and keeps in the static instance.
 * Spawning also broadcasts a UFO point-out message, and the creature's behaviour runs on a pooled
 * UFOBehavior tree.
 */
using UnityEngine;
using BehaviorTree;

namespace LianMap
{
    public class UFO : LianMapCreature
    {
        public override Identity identity { get { return Identity.UFO; } }


        public static void Create()
        {
            var obj = LianMapUtility.CreateObj("Others/UFO", LianMapObjManager.instance.objParent, LianMapDataManager.instance.GetRandomBornPos());
            obj.name = "UFO";
            instance = (UFO)obj;
            EventNotificationCenter.GetInstance().Broadcast<int>(LianMap.MsgType.show_point_out.ToString(), (int)PointOutKind.UFO);
        }

        public Anim2DController gasAnim;

        protected override void OnBehaviorAwake()
        {
            base.OnBehaviorAwake();
            // The animation controller is found by the child path GameObject/24004, so renaming
            // either child breaks the lookup.
            animCtrl = transform.Find("GameObject").Find("24004").GetComponent<Anim2DController>();
            mainAI = PoolManager.instance.GetOrCreateInstance<BehaviorTree.UFOBehavior, UFO>(this);
            depthParent = LianMapObjManager.instance;
        }

        public Garbage target;

        public static UFO instance;
    }
}
