/*
 * Checks how clerks pay and tire when a cure ends, how a clerk's behavior tree picks up a waiting
 * patient, and how a Witcher borrows a clerk's data, tree and HUD and hands them back. Create
 * places a map object at grid point (3, 3), and NewPatient and NewClerk wrap it with the
 * InitMyInfo each needs. Tests that need profile data run inside TestGame.Start, whose callback
 * edits the profile first.
 */
using BehaviorTree;
using LianMap;
using LitJson;
using UnityEngine;
using Xunit;

public class ClerkTests
{
    static T Create<T>(string path, Transform parent) where T : LianMapObj
    {
        return (T)LianMapUtility.CreateObj(path, parent, new Vector2(3, 3));
    }

    static LianMapPatient NewPatient(params PatientBuffType[] buffs)
    {
        var patient = Create<LianMapPatient>("Patient/31002", LianMapObjManager.instance.objParent);
        // A SpecialPatientInfo is built only when buffs are given; a plain patient gets null.
        var special = buffs.Length > 0 ? new SpecialPatientInfo() : null;
        if (special != null)
        {
            special.buffs.AddRange(buffs);
        }
        patient.InitMyInfo(new IsOtherPatient(), special);
        return patient;
    }

    static T NewClerk<T>(string path, Transform room) where T : LianMapClerk
    {
        var clerk = Create<T>(path, room);
        // With the pharmacy's 40 coins a step pays 100.
        clerk.InitMyInfo(JsonUtility.Parse("{\"ability\": 50, \"extraAbility\": 10, \"charm\": 5, \"energy\": 100}"));
        return clerk;
    }

    [Fact]
    public void MercyPaysWithRuneActivityAndBuffs()
    {
        using (TestGame.Start(d =>
        {
            // The profile's runes are replaced by one CureProcessAdd rune, and an activity ending
            // in an hour is added.
            d["runes"] = JsonMapper.ToObject("[{\"id\": 3002, \"type\": \"CureProcessAdd\"}]");
            d["activities"].Add(JsonMapper.ToObject("{\"eventId\": 1008, \"endIn\": 3600}"));
        }))
        {
            var room = Create<LianMapBuilding>("Building/12001", LianMapObjManager.instance.objParent);
            var mercy = NewClerk<Mercy>("Clerk/Mercy", room.transform);
            var coins = KnapsackManager.GetInstance().GetItemNum(KnapsackType.Coin);
            var energyDown = GlobalConfig.GetInstance().energyDownPerPatientCure;

            var patient = NewPatient();
            mercy.CureEndOperation(patient, false);
            // 100 × (rune 1.5 + medicine activity 1.2 - 1)
            Assert.Equal(coins + 170, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Coin));
            // One cure end moves the patient to process 1 and takes energyDownPerPatientCure from
            // the clerk's 100 energy.
            Assert.Equal(1, patient._currentProcess);
            Assert.Equal(100 - energyDown, mercy.data.energy);

            // A drug-resistant patient pays 136 instead of the plain 170.
            mercy.CureEndOperation(NewPatient(PatientBuffType.DrugResistance), false);
            Assert.Equal(coins + 170 + 136, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Coin));

            // With true as the second argument no coins are paid (the total stays 170 + 136 =
            // 306), yet the cure still costs energy: three cures leave 100 - 3 × energyDown.
            mercy.CureEndOperation(NewPatient(), true);
            Assert.Equal(coins + 306, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Coin));
            Assert.Equal(100 - 3 * energyDown, mercy.data.energy);

            // A Rare patient costs its buff factor in energy on top of the usual drop.
            mercy.CureEndOperation(NewPatient(PatientBuffType.Rare), true);
            Assert.Equal(100 - 4 * energyDown - PatientBuffConfig.Get(PatientBuffType.Rare).factor, mercy.data.energy);
        }
    }

    [Fact]
    public void ClerkTreeCuresTheNextWaitingPatient()
    {
        using (TestGame.Start())
        {
            var room = Create<LianMapBuilding>("Building/11002", LianMapObjManager.instance.objParent);
            var nurse = NewClerk<LianMapClerk>("Clerk/Nurse", room.transform);
            var patient = NewPatient();
            // CheckNext sends the patient on; within 0.2 s the nurse's tree picks it and starts
            // the cure.
            patient.CheckNext();
            Engine.Step(0.2f);
            Assert.Equal(LianMapObjState.CureOperation, patient.data.currentState);
            // The speed-up ends the cure, so after one more step both the patient's process and
            // its data record 1.
            patient.CureSpeedUp(0);
            Engine.Step(0.3f);
            Assert.Equal(1, patient._currentProcess);
            Assert.Equal(1, patient.data.cureProcess);
        }
    }

    [Fact]
    public void WitcherTakesOverAClerkAndGivesItBack()
    {
        Engine.Reset();
        var witchRoom = Create<WitchcraftRoom>("Building/12006", LianMapObjManager.instance.objParent);
        var witcher = witchRoom.GetComponentInChildren<Witcher>();
        var nurse = NewClerk<LianMapClerk>("Clerk/Nurse", Create<LianMapBuilding>("Building/11002", LianMapObjManager.instance.objParent).transform);
        nurse.RegisterHudState(PersonHudController.PersonState.Angry);
        var tree = nurse.mainAI;
        var data = nurse.data;

        // Binding hides the nurse and gives the Witcher the very same data and tree objects, still
        // running, plus the nurse's HUD states; the Witcher takes the altar and plays its flash,
        // which hides within 0.7 s.
        witcher.BindAvatarWithMe(nurse);
        Assert.False(nurse.gameObject.activeSelf);
        Assert.Same(nurse, witcher.youBody);
        Assert.Same(data, witcher.data);
        Assert.Same(tree, witcher.mainAI);
        Assert.Equal(NodeState.Running, tree.state);
        Assert.True(witcher.personHud.gameObject.activeSelf);
        Assert.Equal(new[] { PersonHudController.PersonState.Angry }, witcher.personHud.states);
        Assert.Same(witcher, witchRoom.altarInteraction.occupier);
        Assert.Equal(Anim2DState.Action, witcher.flashEffect.currentState);
        Engine.Step(0.7f);
        Assert.Equal(Anim2DState.Hide, witcher.flashEffect.currentState);

        // A state registered while bound goes back with the release: the nurse then shows Angry
        // and Happy, and the Witcher keeps no data or tree.
        witcher.personHud.RegisterState(PersonHudController.PersonState.Happy);
        witcher.ReleaseAvatar();
        Assert.True(nurse.gameObject.activeSelf);
        Assert.Null(witcher.mainAI);
        Assert.Null(witcher.data);
        Assert.False(witcher.personHud.gameObject.activeSelf);
        Assert.Same(tree, nurse.mainAI);
        Assert.Equal(NodeState.Running, tree.state);
        Assert.Equal(new[] { PersonHudController.PersonState.Angry, PersonHudController.PersonState.Happy }, nurse.personHud.states);
    }
}
