/// <summary>
/// Fixed building ids are negative and run without gaps from -1 down to -16. A new entry takes the
/// next negative number, -17, so it cannot coincide with an existing one.
/// </summary>
public enum FixBuildingType
{
    Lottery = -1,
    Science = -2,
    MoneyBox = -3,
    Society = -4,

    Shop = -5,
    Ambulance = -6,
    MainLine = -7,
    Clerk = -8,
    DayLine = -9,
    Activity = -10,
    RecruitingRoom = -11,
    WeekMonth = -12,
    Gate = -13,
    Challenge = -14,
    EXPCenter = -15,
    MedicalMatch = -16,
}

/// <summary>
/// Every value is set by hand, so members can be reordered freely. Renumbering a member changes
/// what any stored number maps to.
/// </summary>
public enum KnapsackType
{

    //虚拟货币
    Coin = 101,
    Diamond = 102,

    //资源
    Exp = 100003,

    //解锁房间
    Lock = 100004,

    //// 消耗品
    BlueCard = 42001,
    OrangeCard = 42002,
    PurpleCard = 42003,
    SmallMoneyGrubber = 43001,
    BigMoneyGrubber = 43002,
    SuperMedicine = 43003,
    EnergyDrink = 43004,
    PacifyClown = 43005,
    SpeedShoe = 43006,
    MedicalBook = 43007,
    SmallWind = 43008,
    SmallBubbly = 43009,
    BigBubbly = 43010,
    HurryTime = 43011,
};
////多语言
[System.Serializable]
public enum LanguageBasicKey        // 在table.txt中的键
{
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
/// <summary>
/// Members after None take implicit values: Up 1, Down 2, Build 3, on to Repair at 29. Inserting or
/// removing a member shifts every number after it.
/// </summary>
public enum LianMapObjState
{
    None = 0,


    //建筑升降
    Up,
    Down,

    //建造状态
    Build,
    SpeedUp,
    Upgrade,
    Normal,
    Delete,
    CancelProcess,
    ToWarehouse,

    //病症
    Healthy,
    Dying,
    Dead,

    // 环境
    Stroll,

    //等待
    SitQueueUp,
    StandQueueUp,

    //移动
    Move,


    //治疗状态
    CureOperation,
    CureEnd,
    CureSuccess,
    CureFailed,    

    // 职员状态
    GoHome,
    Rest,
    Work,
    Strike,

    //【14年7月4号增加，需要的话再恢复】
    Tied,
    Fired,
    Study,
    Disable,
    Repair,
};
/// <summary>
/// Ids are banded by category: buildings and scene objects 10000–19999, staff 20000–29999, patients
/// 31000–39999. BuildStart, BuildEndAndClerkStart, PatientStartAndClerkEnd and PatientEnd mark the
/// band edges, so a new id must stay inside its band.
/// </summary>
[System.Serializable]
public enum LianMapObjType
{
    /// <summary>
    /// None is -1 because 0 belongs to Cheat. A default-initialized field of this type therefore
    /// reads as Cheat, not None.
    /// </summary>
    None = -1,

    // 欺骗用对象 0
    Cheat = 0,
    Door,

    // 建筑 10000
    BuildStart = 10000,
    Building,

    //诊疗类 11000
    DiagnosisRoom = 11000,
    /// <summary>
    /// Unnumbered members count up from the last explicit value, so ReceptionRoom is 11001 and
    /// SterilizingRoom is 11010.
    /// </summary>
    ReceptionRoom,              //门诊大厅
    CommonDiagnosisRoom,        //普通门诊室
    AdvancedDiagnosisRoom,      //精英门诊室
    XRayRoom,                   //放射室
    SickRoom,                   //病理科
    PsychiatricClinic,          //精神门诊
    Laboratory,                 //化验室
    CtMachine,                  //CT机房
    UltrasonicRoom,             //超声室
    SterilizingRoom,            //消毒室

    //治疗类 12000
    TreatmentRoom = 12000,
    PharmacyRoom,               //药剂科
    InjectionRoom,              //注射室
    FaceLiftingRoom,            //整容室
    ElectricShockRoom,          //电疗室
    OperatingRoom,              //手术室
    WitchcraftRoom,             //巫术室
    AcupunctureRoom,             //针灸室

    //辅助类 13000
    AncillaryFacility = 13000,
    RestRoom,                   //休息区
    BathRoom,                   //洗手间
    Savior,                     //送水机
    StudyRoom,                  //培训室

    // 采购 14000
    Purchase = 14000,

    // 家具

    //椅子 14100
    Stool = 14100,
    /// <summary>
    /// RedStool is 14101 and Pumpkin is 14106. New stools fit up to 14199 before reaching the plant
    /// block at 14200.
    /// </summary>
    RedStool,
    PurpleStool,
    WoodStool,
    PlasticStool,
    BrownStool,
    Pumpkin,

    // 树类 14200
    Plant = 14200,
    GoldTree,
    EraserTree,
    PothosTree,
    CedarTree,
    WattleTree,
    CactiTree,
    Tulip,
    Rose,
    ChristmasTree,
    KumquatTree,

    // 热气球 14300
    WarmMchinesGroup = 14300,
    WarmMchines,

    //书类 14400
    Journal = 14400,
    NormalJournal,

    //饮料机 14500
    DrinkMachine = 14500,
    VendingMachines,                //无人售货机

    //静态建筑物 15000
    InitBuild = 15000,  
    /// <summary>
    /// RecruitingRoom is 15001 through DailyReport at 15008. StateBar is set explicitly to 15010,
    /// so 15009 is unassigned and Shop is 15011.
    /// </summary>
    RecruitingRoom,                 //招聘室
    LuckyRoom,                      //转盘
    Helicopter,                     //直升飞机
    SicenceCenter,                  //科研室
    EXPRoom,                        //捐赠中心
    DonationBox,                    //经验盒
    Ambulance,                      //救护车(是否可见玩家设置Open等级==>Hospitalacquisitionrewards 创建医院)
    DailyReport,                    //定时签到记录
    StateBar = 15010,               //状态条
    Shop,                           //商城
    LevelBrand,                     //等级碑
    DailyTask,                      //每日任务
    Alliance,                       //公会
    Rank,                           //世界排行榜
    MedicalMatch,                   //医疗竞技场
    ActivityInfo,                   //活动入口
    CardShop,                       //卡片商店
    
    // 临时障碍物 16000
    Garbage = 16000,
    Fire,
    Shit,

    //职员对应的Id 20000
    BuildEndAndClerkStart = 20000,
    Person,

    Doctor = 21000,
    /// <summary>
    /// BaldHeadDorctor is 21001, and the count runs on to Chopper at 21013.
    /// </summary>
    BaldHeadDorctor,                //秃顶
    OldWomenDorcter,                //老妇 
    BirdMan,                        //鸟人
    HandsomeDorctor,                //帅哥医生艾萨
    OvalFaceDorctor,                //瓜子脸医生
    WitchDorctor,                   //巫妖医生
    BrownHairBeauty,                //棕发美女
    CurlyHairBeauty,                //卷发美女
    FatDorctor,                     //胖医生
    Monk,                           //和尚
    FlashMan,                       //闪电侠  
    HuaTuo,                         //华佗
    Chopper,                       //驯鹿

    Nurse = 22000,
    PlumpNurse,         //护士小姐（胖护士）
    CuteNurse,          //护士小姐（可爱护士）
    NurseLeader,        //护士队长（飞行员）
    FlorenceNightingale,//南丁格尔
    Oriana,             //欧丽安娜
    Mercy,              //天使

    Cleaner = 23000,    //保洁员
    WallE,              //瓦力
    Kawaii,             //小萌妹
    Ailsa,              //艾萨的宠物

    /// <summary>
    /// Death starts at 24001, so 24000 is not a member. Inspector is 24002, Thief 24003 and UFO
    /// 24004.
    /// </summary>
    Death = 24001,      //死亡
    Inspector,          //医务监
    Thief,              //小偷
    UFO,                //UFO
    
    PatientStartAndClerkEnd = 30000,

    PatientStart = 31000,
    /// <summary>
    /// Patient ids mix implicit and explicit values. An implicit member is one past the member
    /// before it, e.g. Influenza 31002, Bald 31007, Cold 31014. Adding a member after an implicit
    /// one renumbers the following implicit members up to the next explicit value. C# accepts
    /// duplicate enum values without error, so such an insertion can also land on an existing
    /// explicit number.
    /// </summary>
    PhoneAddiction,     // 手机依赖症
    Influenza,          // 流感
    Lovelorn,           // 失恋
    Regret,             // 追悔
    OCD = 31006,        // 强迫症
    Bald,               // 秃头
    BuckTeeth,          // 龅牙
    BloodPhobia,        // 晕血症
    BadGuy = 31011,     // 惯犯
    Ultraman = 31013,   // 超人病
    Cold,               // 感冒
    Exhibitionism = 31016, // 暴露狂
    Piranha,            // 食人鱼
    Pregnancy = 31019,  // 男性怀孕
    SexReverse,         // 性别差异
    Fracture,           // 骨折
    Narcolepsy,         // 猝睡症
    Liar = 31024,       // 撒谎病
    AthleteFoot,        // 脚气
    Anorexia,           // 厌食症
    SquareHead = 31028, // 方头症
    Waterbrain,         // 水脑症
    Conjoined = 31031,  // 连体人
    WhiteHair,          // 少白头
    FreezingMan = 31034, // 冻坏了
    Smoking = 31037,    // 烟枪
    Hirsutism = 31041,  // 多毛症
    Schizophrenia,      // 精神分裂
    PigHead,            // 猪头症
    Ghost,              // 通灵人
    KnifeWound,         // 刀割伤
    Constipation = 31049, // 便秘
    Autism = 31052,     // 自闭症
    CatSlaver = 31054,  // 猫涎虫
    Procrastination = 31058, // 拖延症
    Narcissism = 31061, // 自恋症
    Wryneck,            // 斜颈证
    Nerd = 31068,       // 宅男癌
    GiantBaby,          // 巨婴症
    AfraidCold,         // 怕冷症
    Bulimia,            // 暴食症
    Witched = 31075,    // 被诅咒
    Lewd,               // 好色天下第一
    Rabies = 31079,     // 得了恐水症
    KirinArm,           // 麒麟臂
    Mosaic,             // 马赛克
    NonMainstream,      // 非主流
    AfraidMice = 31086, // 怕老鼠
    SocialPhobia,       // 社交恐惧症
    Dizzy,              // 头晕
    Headache,           // 头疼
    ToothDecay,         // 蛀牙
    Transgender,         // 变性人
    StiffNeck,          //落枕
    Sleepwalking,       //梦游症
    GameAddiction,      //游戏成瘾
    /// <summary>
    /// Senile is 31095, the last patient id below PatientEnd at 40000.
    /// </summary>
    Senile,             //老年痴呆
    PatientEnd = 40000,

    // 其他 100000
    Ornament = 100000,

    // 背景墙被敲碎后的裂缝
    WallUp = 100001,
    WallDown =100002,

    /// <summary>
    /// AssistObj is 100003, AdvertisingVehicles 100004 and ClosedSign 100005.
    /// </summary>
    AssistObj = 100003,     // 辅助物体
    AdvertisingVehicles,
    ClosedSign
};
////医疗船任务大类型
public enum MedicalShipTaskAllType
{
    /// <summary>
    /// Numbers 1–11 match MedicalTaskType one for one, so a cast between the two enums keeps the
    /// meaning. A change here has to be made there too.
    /// </summary>
    patient = 1,             // 治愈或者治疗病人
    coin = 2,                 // 获得金币
    help = 3,                // 随机帮助一名好友 与医院内职工进行训练
    challange = 4,          // 攻克挑战
    getPatient = 5,         // 收取病人
    curePatient = 6,        // 治疗病人
    buyDiamond = 7,         // 购买钻石
    watchAds = 8,           // 股票活动
    consumeDiamond = 9,     // 消耗钻石
    useLottery = 10,         // 抽奖
    praise = 11,            // 点赞
};
public enum MedicalTaskType 
{
    patient = 1,             // 治愈或者治疗病人
    coin = 2,                 // 获得金币
    help = 3,                // 随机帮助一名好友 与医院内职工进行训练
    challange = 4,          // 攻克挑战
    getPatient = 5,         // 收取病人
    curePatient = 6,        // 治疗病人
    buyDiamond = 7,         // 购买钻石
    watchAds = 8,           // 股票活动
    consumeDiamode = 9,     // 消耗钻石
    useLottery = 10,         // 抽奖
    praise = 11,            // 点赞
};
////////////////////////////////////////////////////
// 协议号的命名规则：	 	 
// 1.使用共同的词根： ON
// 2.方向指的是从Client发送到服务器，所以缺省为M2A
// 3.行为模式直接使用英文单词，单数情况使用单数，比如USER_ID，复数情况使用复数，比如_DATAS
////////////////////////////////////////////////////
public static class MessageProtocol
{
    /*************************************************************
     * 以下为聊天信息类
     * ***********************************************************/
    public const short   WORLD_CHAT_MESSAGE = 2;//世界聊天
    /// <summary>
    /// These are short constants, so each code must fit in -32768..32767 and stay distinct. 1 and 4
    /// are not assigned here.
    /// </summary>
    public const short PRIVATE_CHAT_MESSAGE = 3;//私人聊天
    public const short ANIMAL_MESSAGE = 5;//投喂宠物
    public const short EXCHANGE_SOLD = 6;//交换订单被其他人完成通知
    public const short RECEIVE_FLOWER = 7;//你收到别人赠送的花
    public const short EXCHANGE_ORDER_SOLD = 8;//有人接你发布的交换订单
    public const short NEWEST_BUY_MSG = 9;//最新的购买道具信息
    public const short TREE_RESCUR=10;//树结果
    public const short BUY_INFO = 11;//谁购物了XX道具
    public const short AIRSHIP_HELP = 12;//飞行器协助任务处理
    public const short RECORD_MESSAGE = 13;//昨日记录
    public const short NEW_GIFT = 14;//更新礼包消息
    public const short FESTIVAL = 15;//活动消息节日道具的掉落
    public const short GUILD_MESSAGE=16;//公会的系统信息
    public const short SALE_INFO = 17;//公共橱窗信息
    public const short FIRSTPAY=18;//首充信息
    public const short GUILD_CHAT_MESSAGE = 19;//公会聊天
    public const short FRIEND_MESSAGE=20;//添加好友
    public const short RECIVE_GIFT=21;//领取好友礼物
}


//多平台支持
public enum PlatformType        // 数值上需要等于_sys_slb表对应的id字段
{
    /// <summary>
    /// Galrotra is the only platform, and 0 is also the value of an unset PlatformType field.
    /// </summary>
    Galrotra = 0 // 平台
};

//在Native代码中 MobileSDK设置多平台的接口
public interface MobileSDKInterface
{
    void Init(int sdkType);
    void SetLanguage(string language);
    void InvokeSDKMethod(int sdkType, string content);

    /// <summary>
    /// Login, Logout and the payment members return void, so their outcome cannot come back through
    /// these calls themselves.
    /// </summary>
    void Login();
    void Logout();
    bool IsLogined();
    void SetDebugMode();
    
    void GoToStore(string extra);
    void UniPay(string content);
    void Pay(string orderId, string itemId);
    void PayConfirm(string orderId, string itemId, double price, string extra);

    void SetScreenOrientation(int orientation);
    void EnterPlatform(string extra);
    void BugReport(string extra);
    void EnterAppBBS(string extra);
    void SwitchAccount();
    void GoURL(string url);

    void RateApp();

    void ConfirmExit(int isExit);
    void Exit();

    void Stat(int sdkType, string content);

    void Share(string content, string imagePath);

    void LoadAppShop(string itemIds);

    //external push message interface
    string GetPushToken();

    string GetMacAddress();

    bool IsOpenWebPay(string content);

    string GetThirdChannel();
}
