using UnityEngine;

public enum CardType
{
    /// <summary>
    /// monthCard is 0, so an unset CardType reads as a month card.
    /// </summary>
    monthCard = 0,//月卡
    finalCard = 1,//终身卡
}
