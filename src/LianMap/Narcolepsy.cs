/*
 * Patient variant that falls asleep. Sleep shows a wake button and sends GOOD_NIGHT, and a tap on
 * the button plays the wake animation. After 0.8 s, HideSleepHud clears the sleep HUD and
 * YOU_BUILDING_UP is sent. RegisterSleepTime drives the countdown label, and UpdateOperate keeps
 * the three HUD objects unmirrored.
 */
using UnityEngine;
using System.Collections;
using BehaviorTree;
using UnityEngine.UI;

namespace LianMap
{
    public class Narcolepsy : LianMapPatient
    {
        public GameObject timeObj;
        public Text sleepTime;

        public GameObject awakeBtn;
        public GameObject awakeObj;
        public Anim2DController awakeAnim;

        public override PatientInfo InitMyInfo(IsOtherPatient isOther, SpecialPatientInfo specialInfo)
        {
            data = new NarcolepsyInfo(this, isOther, specialInfo);
            return data;
        }

        protected override void OnBehaviorAwake()
        {
            _currentProcess = 0;
            mainAI = PoolManager.instance.GetOrCreateInstance<BehaviorTree.NarcolepsyOperation, LianMapPatient>(this);
            depthParent = LianMapObjManager.instance;
            VirtualHospitalManagerSystem.HospitalManagerSystem.instance.Registering(this);
            // Taps on awakeBtn go to Awaken; the object passed in is unused.
            LianMapEventListener.Add(awakeBtn).onClick = Awaken;
        }

        protected override void UpdateOperate()
        {
            base.UpdateOperate();
            // Runs only when timeObj is set. With a negative patient x scale, all three HUD
            // objects get -1, so their net scale is 1.
            if (timeObj)
            {
                if (transform.localScale.x < 0)
                {
                    timeObj.transform.localScale = awakeBtn.transform.localScale = awakeObj.transform.localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    timeObj.transform.localScale = awakeBtn.transform.localScale = awakeObj.transform.localScale = Vector3.one;
                }
            }
        }

        public void RegisterSleepTime(int time)
        {
            // A value of 1 or more shows the count; 0 or less hides it.
            if (time >= 1)
            {
                timeObj.SetActive(true);
                sleepTime.text = time.ToString();
            }
            else
            {
                timeObj.SetActive(false);
            }
        }

        public void Sleep()
        {
            awakeBtn.SetActive(true);
            BehaviorMessageCenter.instance.SendMessage(this, new BehaviorMessageData(BehaviorMsgType.GOOD_NIGHT), true);
        }

        public void Awaken(GameObject noUse)
        {
            // Taps while the wake effect shows are ignored, so one wake is sent.
            if (awakeObj.activeSelf)
            {
                return;
            }
            awakeObj.SetActive(true);
            awakeAnim.ChangeState(Anim2DState.Action);
            // The wake animation plays for 0.8 s.
            StartCoroutine(_DelayHideAwakeAnim());
        }

        /// <summary>
        /// Hiding awakeObj here is what lets Awaken accept the next tap.
        /// </summary>
        public void HideSleepHud()
        {
            awakeObj.SetActive(false);
            awakeBtn.SetActive(false);
            awakeAnim.ChangeState(Anim2DState.Hide);
        }

        IEnumerator _DelayHideAwakeAnim()
        {
            yield return new WaitForSeconds(0.8f);
            HideSleepHud();
            // The wake message goes out only after the HUD is cleared.
            BehaviorMessageCenter.instance.SendMessage(this, new BehaviorMessageData(BehaviorMsgType.YOU_BUILDING_UP), false);
        }
    }
}
