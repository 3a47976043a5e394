/*
 * Gate kinds with explicit values 1 to 10; zero is not a member.
 */
using UnityEngine;


public enum GateKind
{
    PatientCureNum = 1,
    VisitNum = 2,
    MoneyLeft = 3,
    AllCureChance = 4,
    ThreeChallenge = 5,
    EmergencyRescue = 6,
    HospitalScore = 7,
    BuildingNum = 8,
    WorkerNum = 9,
    HospitalLevel = 10
}
