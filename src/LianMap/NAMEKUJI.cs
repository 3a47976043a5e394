/*
 * Patient variant with its own NAMEKUJIInfo and NAMEKUJIOperation tree, which shows a countdown
 * label. OnBehaviorAwake repeats the base setup with that tree but does not call
 * base.OnBehaviorAwake.
 */
using UnityEngine;
using BehaviorTree;
using UnityEngine.UI;

namespace LianMap
{
    public class NAMEKUJI : LianMapPatient
    {
        public GameObject timeObj;
        public Text shitTime;

        public override PatientInfo InitMyInfo(IsOtherPatient isOther, SpecialPatientInfo specialInfo)
        {
            data = new NAMEKUJIInfo(this, isOther, specialInfo);
            return data;
        }

        protected override void OnBehaviorAwake()
        {
            _currentProcess = 0;
            mainAI = PoolManager.instance.GetOrCreateInstance<BehaviorTree.NAMEKUJIOperation, LianMapPatient>(this);
            depthParent = LianMapObjManager.instance;
            VirtualHospitalManagerSystem.HospitalManagerSystem.instance.Registering(this);
        }

        public void RegisterShitTime(int time)
        {
            // A value of 1 or more shows the count; 0 or less hides the label.
            if (time >= 1)
            {
                timeObj.SetActive(true);
                shitTime.text = time.ToString();
            }
            else
            {
                timeObj.SetActive(false);
            }
        }

        protected override void UpdateOperate()
        {
            base.UpdateOperate();
            if (timeObj)
            {
                // A negative x scale mirrors the patient. Giving the child -1 cancels this, since
                // scales multiply, so the text reads normally.
                if (transform.localScale.x < 0)
                {
                    timeObj.transform.localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    timeObj.transform.localScale = Vector3.one;
                }
            }
        }

    }
}
