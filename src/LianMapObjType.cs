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
