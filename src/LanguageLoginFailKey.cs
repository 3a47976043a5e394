/*
 * Login failure text keys, numbered in runs 1 to 9, 21 to 23 and 32 to 35.
 */
using System;


[Serializable]
public enum LanguageLoginFailKey
{
    sign_up_fail_1 = 1,
    sign_up_fail_2,
    sign_up_fail_3,
    sign_up_fail_4,
    sign_up_fail_5,
    sign_up_fail_6,
    sign_up_fail_7,
    /// <summary>
    /// Takes value 8 despite the 14 in its name; the member after it is 9.
    /// </summary>
    dialog_sign_up_fail_14_notify,
    dialog_sign_up_fail_16_notify,
    dialog_server_maintain = 21,
    dialog_password_different,
    dialog_please_login,
    dialog_server_full = 32,
    account_is_ban,
    dialog_account_binding_success_notify,
    dialog_login_id_had_existed_notify
}
