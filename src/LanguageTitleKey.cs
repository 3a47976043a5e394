/*
 * Title text keys starting at 0 with null_key; explicit values leave gaps at 3, 7 to 8, 14 and 16
 * to 20.
 */
using System;


[Serializable]
public enum LanguageTitleKey
{
    null_key,
    dialog_game_module_load_title,
    dialog_account_title,
    summon_button_tip = 4,
    eidolon_info_btn_title,
    hero_info_btn_title,
    dialog_first_pay_title = 9,
    dialog_newbie_task_title,
    basic_panel_friend_title,
    confirm_title,
    cancle_title,
    basic_panel_tips_title = 15,
    friend_list_title = 21,
    new_friend_fond_title,
    friend_request_title,
    infoDlg_title
}
