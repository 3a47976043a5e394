/*
 * Shows one activity's picture and its localized bonus caption: the effect multiplier becomes a
 * whole percentage, and the sprite name is the event id, with "-1" added for the right-hand
 * variant.
 */
using UnityEngine;

public class ActivityPictureController : MonoBehaviour {
    public GameObject offset;

    public void Refresh(ActivityItemInfo info, bool isLeft = true) {
        int eventId = info.eventId;
        int value;
        switch(eventId) {
            case (int)ActivityEffectType.MedicineIncrease:
            case (int)ActivityEffectType.ExpIncrease:
            case (int)ActivityEffectType.VisitorIncrease:
                // For example, a multiplier of 1.25 gives round(0.25 * 100) = 25, shown as "+25%".
                value = Mathf.RoundToInt((ActivityManager.GetInstance().GetEffect((ActivityEffectType)eventId).effectValue - 1) * 100);
                break;
            case (int)ActivityEffectType.BuildCostReduce:
                // For example, 0.8 gives 0.2, times 100 is 20; the int cast truncates, and the
                // caption is "20%" with no plus sign.
                decimal decValue = (decimal)(1 - ActivityManager.GetInstance().GetEffect((ActivityEffectType)eventId).effectValue);
                decValue = decValue * 100;
                value = (int)decValue;
                break;
            default:
                // A value of -1 marks an event with no percentage, so the caption shows its
                // localized name instead.
                value = -1;
                break;
        }

        GetComponent<UISprite>().spriteName = eventId + (isLeft ? string.Empty : "-1");
        bool isEnglish = LanguageManager.GetInstance().IsEnglish;
        Transform tran = offset.transform.Find(eventId + (isEnglish ? "_en" : "_ch"));
        // If there is no child for this event and language, the whole caption is hidden.
        if (tran == null) {
            offset.SetActive(false);
            return;
        }
        offset.SetActive(true);
        tran.GetComponent<UIToggle>().value = true;

        UILabel lab = tran.GetComponent<UILabel>();
        if (value != -1) {
            lab.text = (eventId == (int)ActivityEffectType.BuildCostReduce ? string.Empty : "+") + value + "%";
            tran.GetChild(0).GetComponent<UILabel>().text = LanguageManager.GetInstance().GetText("activity_sec_name_" + eventId);
        }
        else {
            if (isEnglish && eventId == (int)ActivityEffectType.SpecialPatient) {
                return;
            }
            lab.text = LanguageManager.GetInstance().GetText("activity_sec_name_" + eventId);
        }
    }
}
