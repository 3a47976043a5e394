/*
 * Follows patients on the map: a diagnosed patient who finds no pharmacy shows confusion and then
 * goes home cured with coins and daily-task counts, a kicked-out patient fails, a Narcolepsy
 * patient sleeps until woken, and a UFO lands at an entrance to take garbage away. NewPatient
 * places a patient at grid point (5, 5) with no special info, and CureEnd delivers a cure's end
 * straight to the patient without a clerk on the map.
 */
using System.Collections.Generic;
using BehaviorTree;
using LianMap;
using UnityEngine;
using VirtualHospitalManagerSystem;
using Xunit;

public class PatientTests
{
    static T Create<T>(string path, float x, float y) where T : LianMapObj
    {
        return (T)LianMapUtility.CreateObj(path, LianMapObjManager.instance.objParent, new Vector2(x, y));
    }

    static LianMapPatient NewPatient(string path = "Patient/31002")
    {
        var patient = Create<LianMapPatient>(path, 5, 5);
        patient.InitMyInfo(new IsOtherPatient(), null);
        return patient;
    }

    /// <summary>CURE_END as a clerk sends it: process 1, coins, charm, gene, energy.</summary>
    static void CureEnd(LianMapPatient patient, int coins)
    {
        BehaviorMessageCenter.instance.SendMessage(patient, new BehaviorMessageData(BehaviorMsgType.CURE_END, 1, coins, 0, (ulong)0, 50), true);
    }

    [Fact]
    public void PatientGoesThroughItsRoomsAndGoesHomeCured()
    {
        using (TestGame.Start())
        {
            var tasks = DailyManager.GetDailyTaskInfo().mTaskInfos;
            // Task values are read before the cure so the checks below compare differences.
            int money = tasks[DailyType.money].mCurValue, visits = tasks[DailyType.visitor].mCurValue, cures = tasks[DailyType.cure].mCurValue;
            Create<LianMapBuilding>("Building/11002", 2, 2);
            var patient = NewPatient();
            patient.CheckNext();
            // After CheckNext the patient waits for the common diagnosis room, so TakePatient
            // returns it.
            Assert.Same(patient, HospitalManagerSystem.instance.TakePatient(LianMapObjType.CommonDiagnosisRoom));
            Assert.DoesNotContain(PersonHudController.PersonState.Confusion, patient.personHud.states);

            CureEnd(patient, 30);
            // Step 2 wants a pharmacy, and there is none on the map.
            Assert.Equal(1, patient._currentProcess);
            Assert.Contains(PersonHudController.PersonState.Confusion, patient.personHud.states);
            Assert.Equal(1, patient.data.cureProcess);

            // The second CURE_END, again with process 1, finishes the cure.
            CureEnd(patient, 40);
            Assert.Equal(LianMapObjState.CureSuccess, patient.data.currentState);
            Assert.Equal(new[] { PersonHudController.PersonState.Happy }, patient.personHud.states);
            Assert.True(patient.afterCured.gameObject.activeSelf);
            // 1070 coins are the fresh profile's 1000 plus the 30 and 40 of the two cure ends; the
            // money task gains the same 70.
            Assert.Equal(1070, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Coin));
            Assert.Equal(money + 70, tasks[DailyType.money].mCurValue);
            Assert.Equal(visits + 1, tasks[DailyType.visitor].mCurValue);
            Assert.Equal(cures + 1, tasks[DailyType.cure].mCurValue);
        }
    }

    [Fact]
    public void KickedOutPatientFailsWithReasonKickOut()
    {
        using (TestGame.Start())
        {
            var visitor = DailyManager.GetDailyTaskInfo().mTaskInfos[DailyType.visitor];
            int visits = visitor.mCurValue;
            Create<LianMapBuilding>("Building/11002", 2, 2);
            var patient = NewPatient();
            patient.CheckNext();
            // Kicking out fails the cure with reason KickOut, still counts the visit and leaves no
            // patient to take for the diagnosis room.
            patient.BeKickOut();
            Assert.Equal(LianMapObjState.CureFailed, patient.data.currentState);
            Assert.Equal(PatientInfo.CureFailedReason.KickOut, patient.data.GetCureFailedReason());
            Assert.Equal(new[] { PersonHudController.PersonState.Abuse }, patient.personHud.states);
            Assert.Equal(visits + 1, visitor.mCurValue);
            Assert.Null(HospitalManagerSystem.instance.TakePatient(LianMapObjType.CommonDiagnosisRoom));
        }
    }

    [Fact]
    public void NarcolepsySleepsUntilItsWakeButtonIsTapped()
    {
        Engine.Reset();
        // Prefab 31022 is a Narcolepsy patient, asleep from the start.
        var patient = (Narcolepsy)NewPatient("Patient/31022");
        Engine.Step(1.05f);
        // About a second in the sleep countdown reads 9; after just over 10 s in all the wake
        // button shows instead of the timer.
        Assert.Equal("9", patient.sleepTime.text);
        Engine.Step(9.05f);
        Assert.True(patient.awakeBtn.activeSelf);
        Assert.False(patient.timeObj.activeSelf);
        // A cure end sent while the patient sleeps leaves its process at 0.
        CureEnd(patient, 0);
        Engine.Step(1);
        Assert.Equal(0, patient._currentProcess);

        // The tap goes through the map's own LianMapEventListener; the button stays for 0.5 s, is
        // gone by 1.1 s, and only then is the process 1.
        patient.awakeBtn.GetComponent<LianMapEventListener>().onClick(patient.awakeBtn);
        Engine.Step(0.5f);
        Assert.True(patient.awakeBtn.activeSelf);
        Engine.Step(0.6f);
        Assert.False(patient.awakeBtn.activeSelf);
        Assert.Equal(1, patient._currentProcess);
    }

    [Fact]
    public void UfoComesInAtAnEntranceAndTakesTheGarbageAway()
    {
        Engine.Reset();
        var points = new List<int>();
        System.Action<int> onPoint = points.Add;
        // Point-out kinds are gathered, and the listener is removed right after UFO.Create so only
        // its broadcast is counted.
        EventNotificationCenter.GetInstance().AddListener("show_point_out", onPoint);
        var patient = NewPatient();
        patient.ThrownGarbage();
        var garbage = LianMapDataManager.instance.GetObjListByType(LianMapObjType.Garbage);
        // The garbage lands on the patient's grid cell, under the map's underParent.
        Assert.Equal(patient.gridPos, Assert.Single(garbage).gridPos);
        Assert.Same(LianMapObjManager.instance.underParent, garbage[0].transform.parent);

        UFO.Create();
        EventNotificationCenter.GetInstance().RemoveListener("show_point_out", onPoint);
        Assert.Equal(new[] { (int)PointOutKind.UFO }, points);
        // The UFO starts at one of two entrances, (0, 10) or (24, 10).
        Assert.Contains(UFO.instance.lianPos, new[] { new Vector2(0, 10), new Vector2(24, 10) });
        Engine.Step(15);
        // Within 15 s the garbage is gone, leaving a null list for its type rather than an empty
        // one, and the UFO stands on its cell.
        Assert.Null(LianMapDataManager.instance.GetObjListByType(LianMapObjType.Garbage));
        Assert.Equal(patient.gridPos, UFO.instance.gridPos);
    }
}
