/*
 * Drives one patient on the hospital map. The int _currentProcess indexes data.config.buildIds to
 * give the room type the patient needs next, and every write to it is sent to the listeners added
 * through AddProcessChanger. The behaviour tree calls the Check and Cure interface methods, which
 * switch HUD icons, move PatientInfo between states and hand the patient to HospitalManagerSystem
 * when it is kicked out or dies. Nearly every method reads data, so InitMyInfo or BindMyInfo must
 * set it before Start, clicks or updates run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using BehaviorTree;
using VirtualHospitalManagerSystem;

namespace LianMap
{
    public class LianMapPatient : LianMapCreature
    {
        /// <summary>
        /// Shared by every patient. While it is false, OnPosChanged leaves the position recorder
        /// untouched. Switching it on clears the recorder, so the recorder then holds only
        /// positions reached after that; switching it off clears nothing.
        /// </summary>
        static bool _posRecorderState = false;
        public static bool posRecorderState
        {
            get
            {
                return _posRecorderState;
            }
            set
            {
                _posRecorderState = value;
                if (value)
                {
                    LianMapDataManager.instance.ClearPosRecorder();
                }
            }
        }

        /// <summary>
        /// Fired on every write to _currentProcess, including a write of the same value.
        /// </summary>
        SystemDelegate.VoidDelegate onProcessChange;
        int __currentProcess;
        /// <summary>
        /// Only a larger step clears isStepAced. For example, 2 to 3 clears it, while 3 to 3 or 3
        /// to 1 keeps it, yet all three writes notify the listeners.
        /// </summary>
        public int _currentProcess
        {
            get
            {
                return __currentProcess;
            }
            set
            {
                // 只有比现在大的时候才是下一步
                if (value > __currentProcess)
                {
                    isStepAced = false;
                }
                __currentProcess = value;
                if (onProcessChange != null)
                {
                    onProcessChange();
                }
            }
        }

        /// <summary>
        /// Valid only while _currentProcess is below buildIds.Count, which is the case
        /// CureProcessEnd reports as false.
        /// </summary>
        public LianMapObjType currentProcess
        {
            get
            {
                return data.config.buildIds[_currentProcess];
            }
        }

        public float needCureTime;
        public float remainCureTime;
        public PatientInfo data;
        public Image beforeCured;
        public Image afterCured;
        public GameObject effect;
        public Death myDeath;
        public bool isStepAced;
        [HideInInspector]
        public MsgItemControl scienceItem;

        /// <summary>
        /// Subclasses override this to create their own PatientInfo type.
        /// </summary>
        public virtual PatientInfo InitMyInfo(IsOtherPatient isOther, SpecialPatientInfo specialInfo)
        {
            data = new PatientInfo(this, isOther, specialInfo);
            return data;
        }

        /// <summary>
        /// Restores the saved step through the setter, so listeners hear the restore and isStepAced
        /// is cleared if the saved step is above the current one.
        /// </summary>
        public virtual void BindMyInfo(PatientInfo info)
        {
            data = info;
            info.BindPatient(this);
            _currentProcess = info.saveCureProcess;
        }

        /// <summary>
        /// Random.Range(0, 101) yields an int from 0 to 100 inclusive, so a patientBeFireDead of 10
        /// kills on 11 of 101 values. A patient whose healthInfo is null, as Mercy sets it after
        /// the emergency phase, cannot die this way.
        /// </summary>
        public override void OnGridPosUpdate()
        {
            // 火焰检测
            if (LianMapDataManager.instance.HasFire(gridPos))
            {
                var randNum = UnityEngine.Random.Range(0, 101);
                // 有几率死亡 判断当前是否是火焰状态 并且该玩家没有进行过死亡鉴定
                if (randNum <= GlobalConfig.GetInstance().patientBeFireDead && data.healthInfo != null)
                {
                    data.healthInfo.RegisterDieReason(HealthInfo.DieReason.Fire);
                    data.healthInfo.UpdateState(LianMapObjState.Dead);
                }
            }
        }

        /// <summary>
        /// 当前治疗流程是否是最后一个
        /// </summary>
        /// <returns></returns>
        public bool IsLastStep()
        {
            // With four steps this is true at index 3 or above. With an empty buildIds it is
            // always true, since Count - 1 is -1.
            return _currentProcess >= data.config.buildIds.Count - 1;
        }

        public void AddProcessChanger(SystemDelegate.VoidDelegate changer)
        {
            onProcessChange += changer;
        }

        public void RemoveProcessChanger(SystemDelegate.VoidDelegate changer)
        {
            onProcessChange -= changer;
        }

        /// <summary>
        /// Resets to the first step, takes a pooled NomalPatient tree and registers with
        /// HospitalManagerSystem.
        /// </summary>
        protected override void OnBehaviorAwake()
        {
            base.OnBehaviorAwake();
            _currentProcess = 0;
            mainAI = PoolManager.instance.GetOrCreateInstance<BehaviorTree.NomalPatient, LianMapPatient>(this);
            depthParent = LianMapObjManager.instance;
            HospitalManagerSystem.instance.Registering(this);
        }

        /// <summary>
        /// Special patients get an endless ping-pong tween of beforeCured toward (189,114,255) over
        /// 1.5 s. On each update, while the current animation is hidden, the alpha is forced to 0
        /// so the tint cannot reveal a hidden body.
        /// </summary>
        void Start()
        {
            if (data._specialInfo != null)
            {
                LeanTween.color(beforeCured.rectTransform, new Color32(189, 114, 255, 255), 1.5f)
                    .setOnUpdateColor((Color noUse) => {
                        if (animCtrl.currentState == Anim2DState.Hide)
                        {
                            beforeCured.color = new Color(beforeCured.color.r, beforeCured.color.g, beforeCured.color.b, 0); }
                        
                        } 
                    ).setLoopPingPong(-1);
            }
           
        }

        protected override void OnObjDestroy()
        {
            base.OnObjDestroy();
        }

        public void SetCureTime(float cureTime)
        {
            needCureTime = cureTime;
            remainCureTime = cureTime;
        }

        /// <summary>
        /// Past the last step the patient is sent home and nothing else runs. Otherwise, once
        /// cureProcess reaches value, the remaining steps are skipped: with four steps and
        /// cureProcess 100 of value 100, the index jumps to 3. In both of those cases the patient
        /// registers again with HospitalManagerSystem.
        /// </summary>
        public override void CheckNext()
        {
                if (_currentProcess >= data.config.buildIds.Count)
            {
                //Go Home
                BehaviorMessageCenter.instance.SendMessage(this, new BehaviorMessageData(BehaviorMsgType.GO_HOME), true);
                return;
            }
            if (data.cureProcess >= data.value)
            {
                _currentProcess = data.config.buildIds.Count - 1;
            }
            HospitalManagerSystem.instance.Registering(this);
        }

        public bool CureProcessEnd()
        {
            // Unlike IsLastStep, this is true only once the index has moved beyond the last valid
            // step.
            return _currentProcess >= data.config.buildIds.Count;
        }

        /// <summary>
        /// Failed and successful patients always open the finish panel. During an operation, a
        /// speed-up HUD is added before the info panel opens. A patient whose healthInfo reports
        /// Dead opens nothing, and all others open the info panel.
        /// </summary>
        public override void OnEventClick(GameObject obj)
        {
            base.OnEventClick(obj);
            if (data.currentState == LianMapObjState.CureFailed)
            { PatientFinishInfoController.Create(data); return; }
            if (data.currentState == LianMapObjState.CureSuccess)
            { PatientFinishInfoController.Create(data); return; }
            if (data.currentState == LianMapObjState.CureOperation)
            {
                RegisterSpeedUpHud();
                PatientInfoPanelController.Create(data);
                return;
            }
            if (data.healthInfo != null && data.healthInfo.currentState == LianMapObjState.Dead)
            {
                return;
            }
            PatientInfoPanelController.Create(data);
        }

        public override bool PathClickCheck()
        {
            var state = data.currentState;
            return state != LianMapObjState.CureFailed && state != LianMapObjState.CureSuccess;
        }

        protected override void OnPosChanged(Vector2 lastPos, Vector2 newPos)
        {
            base.OnPosChanged(lastPos, newPos);
            // The recorder entry moves from the old cell to the new one only while recording is
            // on.
            if (posRecorderState)
            {
                LianMapDataManager.instance.RemoveObjFromPosRecorder(lastPos, this);
                LianMapDataManager.instance.AddObjToPosRecorder(newPos, this);
            }
        }

        protected override void UpdateOperate()
        {
            base.UpdateOperate();
            // PatientInfo.Update is skipped while FriendManager reports a visit, and before data
            // is set.
            if (data != null && FriendManager.instance.IsVisiting() == false)
            {
                data.Update();
            }
        }

        public void ChangedCuredState(bool isCured)
        {
            // Exactly one of the two images is active. animCtrl is repointed so later animation
            // calls, including the check in Start's tween, act on the visible image.
            beforeCured.gameObject.SetActive(!isCured);
            afterCured.gameObject.SetActive(isCured);
            animCtrl = isCured ? afterCured.GetComponent<Anim2DController>() : beforeCured.GetComponent<Anim2DController>();
        }

        #region Mail Interface

        /// <summary>
        /// Records the failure reason before switching to CureFailed, and only then hands the
        /// patient to HospitalManagerSystem.
        /// </summary>
        public virtual void BeKickOut()
        {
            ClearHudState();
            RegisterHudState(PersonHudController.PersonState.Abuse);
            EventNotificationCenter.GetInstance().Broadcast<LianMapPatient>("kick_out_patient", this);
            data.RegisterCureFailedReason(PatientInfo.CureFailedReason.KickOut);
            data.UpdateState(LianMapObjState.CureFailed);
            HospitalManagerSystem.instance.KickOutAPatient(this);

        }

        /// <summary>
        /// Follows the same failure path as BeKickOut but shows no Abuse icon and sends no
        /// broadcast; the HUD is cleared last.
        /// </summary>
        public void ChallengeFailLeave()
        {
            data.RegisterCureFailedReason(PatientInfo.CureFailedReason.ChallengFailedLeave);
            data.UpdateState(LianMapObjState.CureFailed);
            HospitalManagerSystem.instance.KickOutAPatient(this);
            ClearHudState();
        }

        public void CureSpeedUp(int value)
        {
            // StartCure zeroes costMoney again. This message is sent with false, like the wake
            // message in Narcolepsy.
            costMoney = value;//自己还没去结算
            BehaviorMessageCenter.instance.SendMessage(this, new BehaviorMessageData(BehaviorMsgType.CURE_SPEED_UP), false);
        }
        #endregion

        #region Check Interface

        /// <summary>
        /// 我健康
        /// </summary>
        public virtual void IMHealthy()
        {

        }

        /// <summary>
        /// 我濒死
        /// </summary>
        public virtual void IMDying()
        {
            RegisterHudState(PersonHudController.PersonState.Dying);
        }

        /// <summary>
        /// 我死亡
        /// </summary>
        public virtual void IMDead()
        {
            // Spawns a Ghost from this object, shows the Die icon and reports the death to
            // HospitalManagerSystem.
            if (gameObject != null)
            {
                Ghost.Create(gameObject);
                RegisterHudState(PersonHudController.PersonState.Die);
                HospitalManagerSystem.instance.YouAreAlreadyDie(this);
            }
        }

        /// <summary>
        /// 我即将死亡
        /// </summary>
        public virtual void IMGoingToHeaven()
        {
            DestroyThisObj(true);
        }

        #endregion

        #region Cure Interface

        /// <summary>
        /// 我不知道我要去哪儿
        /// </summary>
        public virtual void WhereShouldIGo()
        {
            RegisterHudState(PersonHudController.PersonState.Confusion);
        }

        /// <summary>
        /// 我找到我要去的医疗室了
        /// </summary>
        public virtual void IHaveFoundMyTargetBuild()
        {
            ReleaseHudState(PersonHudController.PersonState.Confusion);
        }

        /// <summary>
        /// 我生气了
        /// </summary>
        public virtual void IMAngry()
        {
            RegisterHudState(PersonHudController.PersonState.Angry);
        }

        /// <summary>
        /// 我不生气了
        /// </summary>
        public virtual void IMGood()
        {
            ReleaseHudState(PersonHudController.PersonState.Angry);
        }

        /// <summary>
        /// 我生气了，这鬼医院 不救了才走
        /// </summary>
        public virtual void WTFHospital()
        {
            // Records reason Angry and otherwise follows BeKickOut's path without the broadcast.
            ClearHudState();
            RegisterHudState(PersonHudController.PersonState.Abuse);
            data.RegisterCureFailedReason(PatientInfo.CureFailedReason.Angry);
            data.UpdateState(LianMapObjState.CureFailed);
            HospitalManagerSystem.instance.KickOutAPatient(this);
        }

        /// <summary>
        /// 诊治失败
        /// </summary>
        public virtual void CureFailed()
        {
            ClearHudState();
            // Reads the reason set earlier by a failure path: Death shows Fear, and any other
            // reason shows Abuse.
            if (data.GetCureFailedReason() == PatientInfo.CureFailedReason.Death)
            {
                // 诊治失败死亡
                RegisterHudState(PersonHudController.PersonState.Fear);
            }
            else
            {
                // 诊治失败离开
                RegisterHudState(PersonHudController.PersonState.Abuse);
            }
        }

        /// <summary>
        /// 我怕冷
        /// </summary>
        public virtual void IMCold()
        {
            RegisterHudState(PersonHudController.PersonState.Cold);
        }

        /// <summary>
        /// 我不怕冷了
        /// </summary>
        public virtual void IMWarmth()
        {
            ReleaseHudState(PersonHudController.PersonState.Cold);
        }

        /// <summary>
        /// 我口渴了
        /// </summary>
        public virtual void IMThirsty()
        {
            RegisterHudState(PersonHudController.PersonState.Thirst);
            // Need_Water is broadcast only when the lookup returns null; an existing but empty
            // list does not trigger it.
            if (LianMapDataManager.instance.GetObjListByType(LianMapObjType.DrinkMachine) == null)
            {
                EventNotificationCenter.GetInstance().Broadcast(MsgType.Need_Water.ToString());
            }
        }

        /// <summary>
        /// 我不渴了
        /// </summary>
        public virtual void IMNotThirsty()
        {
            ReleaseHudState(PersonHudController.PersonState.Thirst);
        }

        public bool isWantToBathroom;
        /// <summary>
        /// 我要拉屎
        /// </summary>
        public virtual void IWantToWC()
        {
            isWantToBathroom = true;
            RegisterHudState(PersonHudController.PersonState.Defecate);
            // Need_WC requires both a null bathroom list and a player level of 3 or above.
            if (LianMapDataManager.instance.GetObjListByType(LianMapObjType.BathRoom) == null
                && PlayerInfo.GetInstance().GetLevel() >= 3)
            {
                EventNotificationCenter.GetInstance().Broadcast(MsgType.Need_WC.ToString());
            }
        }

        /// <summary>
        /// 我不拉屎了
        /// </summary>
        public virtual void IDontWantToWC()
        {
            isWantToBathroom = false;
            ReleaseHudState(PersonHudController.PersonState.Defecate);
        }

        /// <summary>
        /// 开始治疗
        /// </summary>
        public virtual void StartCure()
        {
            // Clears any speed-up cost stored by CureSpeedUp before the operation state is set.
            costMoney = 0;
            data.UpdateState(LianMapObjState.CureOperation);
        }

        /// <summary>
        /// 治疗成功
        /// </summary>
        public virtual void CureEnd()
        {
            data.UpdateState(LianMapObjState.CureEnd);
        }

        /// <summary>
        /// 我康复了
        /// </summary>
        public virtual void IMCured()
        {
            // Plays the effect for 0.7 s and swaps to the cured image, so later animations run on
            // afterCured.
            ClearHudState();
            RegisterHudState(PersonHudController.PersonState.Happy);
            _PlayCuredEffect();
            ChangedCuredState(true);
        }

        /// <summary>
        /// 我要丢垃圾
        /// </summary>
        public virtual void ThrownGarbage()
        {
            // The prefab path uses the int value of LianMapObjType.Garbage. Making it the first
            // sibling draws it beneath other objects under underParent. The cast requires the
            // created object to be a Garbage, and the info and the object are linked both ways
            // before the state becomes Down.
            var obj = LianMapUtility.CreateObj("Building/" + (int)LianMapObjType.Garbage, LianMapObjManager.instance.underParent, gridPos);
            obj.rectTransform.SetAsFirstSibling();
            obj.name = LianMapObjType.Garbage.ToString();
            var newInfo = new GarbageInfo();
            var ga = (Garbage)obj;
            ga.data = newInfo;
            newInfo.garbage = ga;
            newInfo.UpdateState(LianMapObjState.Down);
        }

        /// <summary>
        /// 拉屎
        /// </summary>
        public virtual void HolyShit()
        {
            // Follows the same steps as ThrownGarbage with the Others/Shit prefab, so the result
            // is a Garbage as well.
            var obj = LianMapUtility.CreateObj("Others/Shit", LianMapObjManager.instance.underParent, gridPos);
            obj.rectTransform.SetAsFirstSibling();
            obj.name = "Shit";
            var newInfo = new GarbageInfo();
            var ga = (Garbage)obj;
            ga.data = newInfo;
            newInfo.garbage = ga;
            newInfo.UpdateState(LianMapObjState.Down);
        }

        public int costMoney;

        #endregion

        #region Effect

        void _PlayCuredEffect()
        {
            effect.SetActive(true);
            StartCoroutine(_DelayStop());
        }

        IEnumerator _DelayStop()
        {
            yield return new WaitForSeconds(0.7f);
            effect.SetActive(false);
        }

        #endregion

        #region Building Buff

        /// <summary>
        /// Only one buff icon exists at a time: the previous one is destroyed immediately before
        /// the new one is created on this object.
        /// </summary>
        LianMapBuffObj buffObj;
        public void RefreshBuffHUD(PatientBuffType type)
        {
            if (buffObj != null)
                DestroyImmediate(buffObj.gameObject);
            buffObj = LianMapBuffObj.Create(type, gameObject);
        }

        #endregion
    }
}
