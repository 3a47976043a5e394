/*
 * Elite clerk whose data is a MercyInfo and whose AI is a pooled EliteClerk tree. CureEndOperation
 * settles a finished cure. Outside reception, it computes an amount from the building, the clerk's
 * ability and the rune and activity effects, and it applies the patient's buff effects. It then
 * spends clerk energy and sends CURE_END to the patient.
 */
using UnityEngine;
using BehaviorTree;

namespace LianMap
{
    public class Mercy : LianMapClerk
    {
        /// <summary>
        /// Replaces the base awake setup entirely and only assigns the pooled tree.
        /// </summary>
        protected override void OnBehaviorAwake()
        {
            mainAI = PoolManager.instance.GetOrCreateInstance<BehaviorTree.EliteClerk, LianMapClerk>(this);
        }

        public override ClerkInfo InitMyInfo(JsonValue json)
        {
            data = new MercyInfo(json);
            data.BindClerk(this);
            return data;
        }

        public override void CureEndOperation(LianMapPatient patient, bool isReception = false)
        {
            skillEffect.ChangeState(Anim2DState.Hide);

            var oriMoney = 0;
            float addExtra = 0;
            float extraParam = 0;
            System.UInt64 gene = 0;
            // At reception, the amount and the room buffs are skipped, so oriMoney and gene stay
            // 0, but energy is still spent.
            if (!isReception)
            {
                oriMoney = mBuilding.data.GetCureProcessEndExtra() + data.ability + data.extraAbility;

                //药剂计算 优先药剂
                if (ActivityManager.GetInstance().ContainActivity(ActivityEffectType.MedicineIncrease))
                    addExtra = ActivityManager.GetInstance().GetEffect(ActivityEffectType.MedicineIncrease).effectValue - 1;
                else
                    addExtra = 0;
                // With rune value R and activity value A, the amount is multiplied by R + A - 1,
                // by R alone or by A alone, then truncated. For example, 100 with R 1.2 and A 1.5
                // gives 170, 120 or 150.
                if (RuneManager.instance.HasRune(GoodsEffectType.CureProcessAdd))
                {
                    if (ActivityManager.GetInstance().ContainActivity(ActivityEffectType.MedicineIncrease))
                        oriMoney = (int)(oriMoney * (RuneManager.instance.GetRune(GoodsEffectType.CureProcessAdd).config.effectValue + addExtra));
                    else
                        oriMoney = (int)(oriMoney * RuneManager.instance.GetRune(GoodsEffectType.CureProcessAdd).config.effectValue);
                }
                else
                {
                    if (ActivityManager.GetInstance().ContainActivity(ActivityEffectType.MedicineIncrease))
                        oriMoney = (int)(oriMoney * (addExtra + 1));
                }

                // 并发症
                if (mBuilding.data.config.groupType == BuildGroupType.DiagnosisRoom && patient.data._specialInfo != null && patient.data._specialInfo.HasBuff(PatientBuffType.Complication))
                {
                    var buff = patient.data._specialInfo.GetBuffConfig(PatientBuffType.Complication);

                    // gene seeds BJRandom from the player's GpId and a key from 1 to 99998, and it
                    // is passed on in CURE_END.
                    System.Random ran = new System.Random();
                    int RandKey = ran.Next(1, 99999);

                    gene = ulong.Parse(PlayerInfo.GetInstance().GetGpId() + RandKey);
                    BJRandom dr = new BJRandom(gene);
                    double number = dr.NextDouble();

                    // factor is a percent. With factor 30, a draw of up to 0.3 raises the
                    // patient's value by a tenth of its config value: 100 becomes 110.
                    if (number <= (buff.factor / 100f))
                    {
                        patient.data.value = (int)(patient.data.value + patient.data.config.value * 0.1f);
                        patient.RefreshBuffHUD(PatientBuffType.Complication);
                    }
                }

                // 抗药性  是在治疗室进行结算的
                if (mBuilding.data.config.groupType == BuildGroupType.TreatmentRoom && patient.data._specialInfo != null && patient.data._specialInfo.HasBuff(PatientBuffType.DrugResistance))
                {
                    var buff = patient.data._specialInfo.GetBuffConfig(PatientBuffType.DrugResistance);
                    // Scales the amount by factor percent, so 50 at factor 80 becomes 40.
                    oriMoney = (int)(oriMoney * (float)buff.factor / 100f);
                    patient.RefreshBuffHUD(PatientBuffType.DrugResistance);
                }

                // 当度过濒危状态后 需要销毁生命属性  
                if (!patient.data.isEmergency)
                {
                    // Nulling healthInfo ends the patient's death checks, such as the fire roll in
                    // LianMapPatient.OnGridPosUpdate.
                    patient.data.healthInfo = null;
                }
            }
            data.energy -= GlobalConfig.GetInstance().energyDownPerPatientCure;
            // 稀有度
            if (patient.data._specialInfo != null && patient.data._specialInfo.HasBuff(PatientBuffType.Rare))
            {
                var buff = patient.data._specialInfo.GetBuffConfig(PatientBuffType.Rare);
                // A Rare patient costs its buff factor in energy on top of the per-cure drop.
                data.energy -= buff.factor;
                patient.RefreshBuffHUD(PatientBuffType.Rare);
            }

            BehaviorMessageCenter.instance.SendMessage(patient, new BehaviorMessageData(BehaviorMsgType.CURE_END, 1, oriMoney, data.charm + data.extraCharm, gene, data.energy), true);
        }
    }
}
