////多语言
[System.Serializable]
public enum LanguageBasicKey        // 在table.txt中的键
{
    /// <summary>
    /// Members start at 1, so a zero (default) value of this enum matches no member.
    /// </summary>
    null_key = 1,                 // 空字符串
    dialog_button_close = 2,        // 关闭
    dialog_button_enter = 3,        // 确定
    basic_return = 4,               // 返回
    basic_money = 5,                // 金币

    //登陆
    dialog_button_login = 100,                   //"登陆",
    dialog_button_sign_up = 101,                 //"注册",
    dialog_label_input_email = 102,              //"邮箱",
    dialog_label_input_password = 103,           //"密码",
    dialog_input_email_notify = 104,             //"请输入邮箱",
    dialog_input_password_notify = 105,          //"请输入密码，不少于5个字哦！",
    dialog_label_input_repassword = 106,          //"再次输入密码",
    dialog_input_repassword_notify = 107,       //"密码和确认密码　不一致",
    dialog_select_server_last_login_label = 108, //"最近登录",
    dialog_select_server = 109,                 //"服务器选择",
    dialog_server_select = 110,                 //"分区选择",
    dialog_button_account_switch = 111,         //"切换登统",
    enter_game_start_btn = 112,                 //"开始游戏",
    dialog_button_get_reward = 113,             //"领取奖励",
    visitors_experience = 114,                  //"游客体验",
    dialog_pay_success = 115,                  //"因网络原因无法获得支付回调,检查网络环境后重新登录后补发领取!",

    //好友
    player_level_label = 119,                   //级别
    refresh_friend_list = 120,                  //好友列表刷新 
    search_friend_input = 121,                  //輸入要搜尋的名稱
    search_friend_button = 122,                 //搜索按鈕
    agree_button = 123,                         //同意按鈕
    refuse_button = 124,                        //拒絕按鈕
    agree_all_button = 125,                     //全部同意按鈕
    refuse_all_button = 126,                     //全部拒絕按鈕
    time_of_final_login = 127,                   //最後一次上線時間
    fighting_capacity = 128,                    //戰力

    //公共模块
    basic_panel_setting_panel = 129,             //"设置",
    hint_register_accounts = 130,               //"重要：请尽快注册游戏账号,以防止账号丢失。",

    //經驗格式
    basic_exp_value_format = 131,                //"{0}/{1}",
    friend_add = 132,                               //"添加好友",
    friend_visit = 133,                         //"拜访好友",

    //其他
    game_NameTitle = 134,                       //名字(公告,启动界面等带有游戏名字的家在这个KEY)

    //其他
    dialog_button_aKeyRegistration = 135,        //一键注册

    //其他
    fight_for_play = 136,                        //抢座位

    //登陆界面
    server_select_recently_login = 137,          //最近登录
    server_select_all_server = 138,              //全部服务器

    //注册界面
    registered_account_ = 139,                      //邮箱账号
    registered_registered = 140,                    //注册
    registered_input_password = 141,                //密码


    //屏保提示
    unzip_ab_intro = 150,       //第一次启动时屏保中的所需时间提示

    //下载进度条显示文本
    sync_res_config = 151,      // 正在下载配置文件
    load_common_ab_res = 152,   // 正在更新游戏资源

    //title 4.0
    title_logout = 160,                    //注销
    title_server = 161,                    // 服务器
    title_version_number = 162,            // 版本
    title_account = 163,                   // 账号
    title_passward = 164,                  // 密码
    title_register_account = 165,          // 注册账号
    title_role_chose = 166,                // 选择您的角色
    title_role_desc = 167,                 // 每个都有专属的特技哦!
    title_nick_name = 168,                 // 你的昵称
    title_recommand_server = 169,          // 推荐服务器
    title_recent_login = 170,               // 最近登录
    title_recommand_ser = 171,               // 推荐服务器
    title_smooth = 172,                       // 流畅
    title_crowd = 173,                        // 拥挤
    title_uphode = 174,                      // 爆满
    title_xarea = 175,                        // 分区
    sync_config_progress = 176,               // 进度条 更新配置
    sync_bundle_progress = 177,               // 进度条 更新宝箱
    load_config_progress = 178,               // 进度条 加载配置
    title_xarea_recent = 179,               //最近分区
    title_xarea_now = 180,               //当前分区
    title_all_server = 181,               //全部服务器
    title_not_recent_login = 182,               //没有最近登录
    title_register_name   = 183,               // 注册昵称
    other_login_text = 184,                   //登录其他账号
    modify_password_text = 185,                   //修改密码
    new_title_passward = 186,                    //新密码
    confirm_modify_passward = 186,                    //确定修改密码
    modify_passward_success = 187,                    //修改密码成功 
    title_nohave_server = 188,                    //没有服务器 

    // 登陆界面。。。
    heath_game_lab_enter_game = 189,       //进入游戏

    // 公告
    plcard_title = 190,
}
