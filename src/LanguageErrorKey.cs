/*
 * Error text keys with explicit values 1 to 23 and no gaps; zero is not defined, so a default
 * value matches no key; the enum is marked Serializable.
 */
using System;


[Serializable]
public enum LanguageErrorKey
{
    net_unknow_error = 1,
    net_param_error = 2,
    command_sign_error = 3,
    dialog_config_data_error_notify = 4,
    dialog_server_unusual = 5,
    network_not_reachable = 6,
    dialog_server_maintain = 7,
    no_enough_money = 8,
    no_enough_vip_level = 9,
    no_enough_coin = 10,
    no_enough_exp = 11,
    no_enough_physical_power = 12,
    player_basic_data_isnt_sync = 13,
    no_enough_player_level = 14,
    login_in_other_place = 15,
    force_relogin = 16,
    error_state = 17,
    net_maitain_error = 18,
    sync_config_error = 19,
    no_enough_props = 20,
    server_close = 21,
    talent_no_open = 22,
    time_sync_error = 23
}
