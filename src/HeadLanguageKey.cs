/*
 * Text keys for the player head panel, numbered from 1 with null_key, so zero is undefined; the
 * enum is marked Serializable.
 */
using System;


[Serializable]
public enum HeadLanguageKey
{
    null_key = 1,
    modify_head_btn,
    modify_player_name_btn,
    game_bbs_btn,
    problem_feedback_btn,
    system_setting_btn,
    back_login_btn,
    player_exp_label,
    player_id_label,
    player_guild_label,
    player_level_in_head,
    modify_name_title,
    input_modify_name,
    cost_modify_name,
    confim_modify_btn,
    problem_bug_label,
    problem_complaint_label,
    problem_addvise_label,
    problem_other_label,
    problem_confirm_btn,
    input_problem_label,
    game_music_label,
    game_sound_effect_label,
    twelve_get_pp_label,
    eighteen_get_pp_label,
    get_pp_full_label,
    battle_attacked_label,
    /// <summary>
    /// Set to 29 explicitly, so 28 is unused, and the keys after it continue from 30 up to 39.
    /// </summary>
    push_title_label = 29,
    basic_head_label,
    eidolon_head_label,
    eidolon_head_get_label,
    special_head_label,
    special_head_get_label,
    change_name_success,
    head_modify_success,
    head_modify_fail,
    confirm_buy_head,
    buy_head_success
}
