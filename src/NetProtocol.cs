/// <summary>
/// Gives each message type a named 16-bit code as a compile-time constant, so callers write a name
/// such as ON_LOGIN instead of a bare number. The class has no state and no methods. Because the
/// values are const, C# copies them into each calling assembly when it is compiled, so changing one
/// means rebuilding every assembly that uses it. Codes fall into rough numeric blocks by feature:
/// 2xx and 3xx for bundles, shop and logs, 45x to 47x for outside logins, and 20xxx to 25xxx for
/// gameplay. The order in the source often differs from the numeric blocks, so any new value must
/// be checked against the whole class.
/// </summary>
public static class NetProtocol
{
    #region general
    /// <summary>
    /// These two are the only values in the class that are zero or below, so a test for code &lt;=
    /// 0 matches exactly ON_SENDDELAY and ON_MAINTAIN.
    /// </summary>
    public const short ON_SENDDELAY = 0;
    public const short ON_MAINTAIN = -1;           //现在系统维护的状态----20160525
    public const short ON_CHEAT = 250;           // 作弊请求，只有在Development版本并且打开了m_openCheat才会有效
    public const short ON_CHECKOUT = 41;             //接入校验
    #endregion

    #region Platform
    /// <summary>
    /// Has the same value, 200, as ON_SYNC_BUNDLE, so C# will not accept both as case labels in one
    /// switch, and the number 200 alone does not say which of the two is meant.
    /// </summary>
    public const short ON_GET_SLB_SERVERS = 200;       // 向SLB请求服务器群
    /// <summary>
    /// 创建账户(废弃)
    /// </summary>
    public const short ON_REGISTER = 102;       // 用户登陆
    public const short ON_LOAD_DATA = 110;       // 获取Profile可以进入游戏
    #endregion

    #region AssetBundle
    public const short ON_SYNC_BUNDLE = 200;    // 先向服务器发送自身的BUNDLE版本
    public const short ON_SYNC_BUNDLE_FILE = 201; // 向服务器发送了一个需要更新的BUNDLE的ID
    #endregion

    #region Shop
    /// <summary>
    /// Shop codes run 301 to 305. The codes 306 to 308 after the region continue the same 30x run,
    /// so 309 is the first unused code in it.
    /// </summary>
    public const short ON_GET_GOODS = 301;    // 获取商品编号和价格（IOS）
    public const short ON_GET_ORDER_NO = 302; //获取订单号（渠道）
    public const short ON_PAY_APPSTORE = 303; //向发送IOS收据，请求验证
    public const short ON_GET_VERSION = 304;  //获取渠道版本号

    public const short ON_PAY_GOOGLE_PLAY = 305;    //google and notify gs get android googleplay pay information        
    #endregion

    public const short ON_LOG = 306;       //DownloadLog
    public const short ON_STAT_PLAYER = 307;       //StatPlayerSet

    /// <summary>
    /// google外链 游戏客户端每次启动后都必须上传当前用户的pushtoken
    /// </summary>
    public const short ON_UPDATE_PUSH_TOKEN =308;                  

    /// <summary>
    /// 三方平台（APPStore，中国渠道：UC，Google，91等中国渠道）登入逻辑
    /// </summary>
    public const short ON_THIRD_LOGIN = 450;
    /// <summary>
    /// 本次根据 此(DEVICE_ID+accounttype)绑定uid
    /// </summary>
    public const short ON_THIRD_ACCOUNT_BINDING = 451;
    /// <summary>
    /// 服务器保存thirtid uin
    /// </summary>
    public const short ON_THIRD_SAVE_THIRD_UIN_ID = 452;
    /// <summary>
    /// 第三方创建角色uid
    /// </summary>
    public const short ON_THIRD_CREATE_ROLE = 453;
    /// <summary>
    /// 第三方获取角色列表
    /// </summary>
    public const short ON_THIRD_LOAD_ROLES = 454;

    /// <summary>
    /// Takes 455, right after the run of third-party codes 450 to 454 above.
    /// </summary>
    public const short ON_GET_UID_BY_ACCOUNTTYPE = 455;

    
    /// <summary>
    /// Has the same value, 20013, as ON_OFFLINE_MODE further down, so, like the pair at 200, the
    /// two cannot both be case labels in one switch.
    /// </summary>
    public const short ON_BIND_FACKBOOK = 20013; //绑定fb

    /// <summary>
    /// 厂商 邮箱注册
    /// </summary>
    public const short ON_GALROTRA_EMAIL_SIGN_UP=460;
    /// <summary>
    /// 厂商 邮箱登陆
    /// </summary>
    public const short ON_GALROTRA_EMAIL_LOGIN=461;
    /// <summary>
    /// 厂商 邮箱绑定
    /// </summary>
    public const short ON_GALROTRA_EMAIL_BINDING=462;

    /// <summary>
    /// 推送公告
    /// </summary>
    public const short ON_PLACARD=470;

    // 公共协议
    public const short ON_SYNC_CONFIG = 20006;       // 更新配置信息
    /// <summary>
    /// The common 200xx codes are declared out of order, with 20006 first and 20016 before 20010.
    /// Other groups use 20013 to 20015, so read the full list before picking a new 200xx value. The
    /// values 20001, 20004 and 20009 are not used.
    /// </summary>
    public const short ON_LOGIN = 20002;       // 玩家登陆，当登陆成功的时候服务器会发送更新消息
    public const short ON_PROFILE_CREATED = 20003;       // 用户生成
    public const short ON_FINISH_BY_DIAMOND = 20005; // 使用钻石完成操作
    public const short ON_HEARTBEAT = 20007;       // 心跳协议
    public const short ON_REQUEST_BAG = 20008;       // 请求背包数据
    public const short RESTORE_FROM_BACKGROUND = 20016;    // 游戏从后台返回
    public const short ON_UPDATE_USER_ICON = 20010;
    public const short ON_CHANGE_NAME = 20012;
    public const short GET_LOGIN_FB_REWARD = 20017;   //获得登录奖励
    public const short GUIDE_END = 20011;

    //建筑模块操作 22000~22999
    public const short CREATE_BUILDING = 22001;
    public const short MOVE_BUILDING = 22002;
    public const short RECYCLE_BUILDING = 22003;
    public const short UPGRADE_BUILDING = 22004;
    public const short RECOVER_BUILDING = 22005;
    public const short SPEED_UP_CREATE_BUILDING = 22006;
    public const short SPEED_UP_UPGRADE_BUILDING = 22007;
    public const short PLUS_BUILDING_WAREHOUSE = 22008;
    public const short CANCEL_CREATE_BUILDING = 22009;
    public const short CANCEL_UPGRADE_BUILDING = 22010;
    public const short DISCARD_BUILDING = 22011;
    public const short REPAIR_BUILDING = 22014;
    public const short ONE_KEY_REPAIR = 22015;
    public const short UNLOCK_MAP = 22016;
    public const short CREATE_BUILDING_COMPELETE = 22017;
    public const short UPGRADE_BUILDING_COMPLETE = 22020;
    /// <summary>
    /// These three codes sit after 22020 in the source but take 22012, 22018 and 22019. The value
    /// 22013 in this block belongs to ADD_BUILDER in the staff group.
    /// </summary>
    public const short BUY_WALLPAPER = 22012;
    public const short REPLACE_WALLPAPER = 22018;
    public const short REPLACE_SCENE_SKIN = 22019;

    //商店模块操作
    public const short DIAMOND_BUY_ITEM = 23000;
    /// <summary>
    /// The shop module uses the consecutive codes 23000 to 23003, in a block of its own.
    /// </summary>
    public const short USE_RUNE = 23001;
    public const short SALE_ITEM = 23002;
    public const short BUY_SHOP_ITEM = 23003;

    //病房管理协议
    public const short CREATE_PATIENT = 22300;
    /// <summary>
    /// Every value from 22300 to 22320 is taken, shared among ward, emergency, drink, offline,
    /// rescue, exchange, VIP and skill codes spread across this class. The first unused value after
    /// the run is 22321.
    /// </summary>
    public const short TREAT_PATIENT = 22301;
    public const short CURE_PATIENT = 22302;
    /// <summary>
    /// These are codes of their own, not new values for TREAT_PATIENT (22301) and CURE_PATIENT
    /// (22302), which stay defined.
    /// </summary>
    public const short NEW_TREAT_PATIENT = 22319;
    public const short NEW_CURE_PATIENT = 22320;
    public const short BUY_PATIENT = 22303;
    public const short CREATE_EMERGENCY_PATIENT = 22306;
    public const short GET_EMERGENCY_REWARD = 22307;

    //职员管理
    public const short LOAD_RECURIT_INFO = 22100;       //召唤医生信息,第一次从服务器拉取资料
    /// <summary>
    /// Staff codes run 22100 to 22112 and 22114. The value 22113 between them is
    /// ON_OPEN_WORKER_PROMOTE, declared further down.
    /// </summary>
    public const short REFRESH_RECURIT_INFO = 22101;    //刷新医生信息,这个需要客户端发给服务器，然后服务器发送医生信息
    public const short RECURIT_CLERK = 22102;           //召唤单个医生
    public const short RECURIT_ELITE_CLERK = 22103; //上钻石召唤精英
    public const short CLERK_ENTER_BUILDING = 22104;    //职员和建筑进行绑定
    public const short CLERK_EXIT_BUILDING = 22105; //职员和建筑进行解绑
    public const short FIRE_CLERK = 22106; //解雇职员
    public const short PRIZE_CLERK = 22107; //表扬职员
    public const short LOCK_CLERK = 22108; //锁定职员
    public const short UNLOCK_CLERK = 22109; //解锁职员
    public const short CLERK_STRIKE = 22110; //职员罢工
    public const short CLEAN_GARBAGE = 22111; //清理垃圾
    /// <summary>
    /// Listed with staff codes but numbered in the building block at 22013, between
    /// DISCARD_BUILDING and REPAIR_BUILDING.
    /// </summary>
    public const short ADD_BUILDER = 22013; //升级建筑资源，职员不号召不招聘直接发送服务器
    public const short PATIENT_DRINK = 22308; //病人喝饮料的操作
    public const short REMOVE_MASTERY = 22112; //降级职员
    public const short EXCHANGE_PATIENT = 22314;    //交换病人
    public const short CLERK_ACE_SKILL = 22318; //技能
    /// <summary>
    /// The two inspector codes are the only ones in the 2530x range.
    /// </summary>
    public const short INSPECTOR_COME = 25303;
    public const short INSPECTOR_LEAVE = 25304;
    public const short BIND_CLERK_AND_BUILD = 22114;

    //幸运大转盘部分
    public const short ON_LOTTERY_PICK = 22500;
    /// <summary>
    /// The lottery uses only 22500 and 22501.
    /// </summary>
    public const short ON_LOTTERY_RESET = 22501;

    //每日任务
    public const short ON_DAILY_RECV = 21302;

    //新手任务部分
    public const short ON_MAINLINE_RECV = 21303;
    /// <summary>
    /// Daily and mainline tasks share the 213xx run: 21302 for daily, 21303 and 21304 for mainline.
    /// </summary>
    public const short ON_MAINLINE_SKIP = 21304;

    //装备相关
    public const short ON_EQUIP_WEAR = 22200;   //穿戴装备
    /// <summary>
    /// Equipment codes run 22200 to 22205 with no gaps, in declared order.
    /// </summary>
    public const short ON_EQUIP_REFRESH = 22201;  //更换装备
    public const short ON_EQUIP_UNLOCK = 22202;   //解锁装备膨胀孔
    public const short ON_EQUIP_DEBUS = 22203;    //脱掉装备
    public const short ON_SALE_EQUIP = 22204;   //出售装备
    public const short ON_BATCH_SALE_EQUIP = 22205; //批量出售

    //聊天相关
    public const short ON_CHAT_WORLD = 21250;  //世界聊天
    /// <summary>
    /// The send, report and shield codes run 21242 to 21246, while ON_CHAT_WORLD stands apart at
    /// 21250.
    /// </summary>
    public const short ON_SEND_WORLD_CHAT = 21242; //发送世界聊天信息
    public const short ON_SEND_PRIVATE_CHAT=21243;//发送私人聊天
    public const short ON_SEND_SOCIETY_CHAT=21244;//发送公会频道信息
    public const short ON_REPORT_MEMBER=21245;//举报玩家
    public const short ON_SHIELD_MEMBER=21246;//屏蔽规划

    //经验部分
    public const short DONATE_GET = 22600;  // 投喂经验
    /// <summary>
    /// Donation codes span 22600 to 22605. DONATE_RECORD (22605) is declared before EXPBOX_UPGRADE
    /// (22603) and EXPBOX_ALLOT (22604).
    /// </summary>
    public const short DONATE_STEAL = 22601;// 窃取经验
    public const short DONATE_UPGRADE = 22602;  // 捐献台升级
    public const short DONATE_RECORD = 22605;
    public const short EXPBOX_UPGRADE = 22603;
    public const short EXPBOX_ALLOT = 22604; // 分配经验

    //建材交易
    public const short BUY_MATERIAL = 22700;


    //公会部分
    public const short SOCIETY_FOUND = 22800;   //创建公会
    /// <summary>
    /// Guild codes run 22800 to 22814 in order. The three ranking codes declared with them use a
    /// separate block, 22900 to 22902.
    /// </summary>
    public const short SOCIETY_RECOMMEND = 22801;   //推荐公会
    public const short SOCIETY_SEEK = 22802;    //查找公会
    public const short SOCIETY_APPLY_JOIN = 22803;  //申请加入公会
    public const short CANCEL_APPLY = 22804;    //取消申请
    public const short LOOK_APPLY = 22805;  //查看申请
    public const short LOAD_APPLY = 22806;  //加载申请列表
    public const short SOCIETY_EDIT_INFO = 22807;   //修改公会信息
    public const short AUDIT_MEMBER = 22808;    //审批会员
    public const short SOCIETY_EXPEL = 22809;   //开除指定成员
    public const short SOCIETY_OUT = 22810; //退出
    public const short APPOINT_VICE_CDR = 22811;    //指定副会长
    public const short APPOINT_MEMBER = 22812; //指定会员
    public const short MAKE_OVER_CDR = 22813;   //转让会长
    public const short LOAD_MEMBER_SCOCIETY = 22814;    //加载公会会员信息
    public const short ON_RANKING_PALYER = 22900;//加载玩家医院
    public const short ON_CHECK_PLAYER = 22901; //查看信息
    public const short ON_LIKE_HOSPITAL = 22902;//点赞
    //科研部分
    public const short UNLOCK_SCIENCE = 22400;
    /// <summary>
    /// Science codes are 22400 to 22402.
    /// </summary>
    public const short UP_SCIENCE = 22401;
    public const short SPEED_SCIENCE = 22402;

    //离线管理
    public const short ON_OFFLINE_MODE = 20013;
    /// <summary>
    /// 22309 and 22310 sit inside the ward block 22300 to 22320, not in a block of their own.
    /// </summary>
    public const short ON_OFFLINE_RECV = 22309;   //=======需要透传客户端
    public const short ON_OFFLINE_DOUBLE = 22310;  //=======需要透传客户端
    public const short ON_MSG_THANKS = 22311;

    //GM指令
    public const short RESET_GAME = 20014;
    /// <summary>
    /// The GM codes reuse 20014 and 20015 from the common 200xx block.
    /// </summary>
    public const short RESET_GAME_DATA = 20015;

    //紧急任务部分
    public const short START_EMERGENCY_TASK = 22304;        //开始紧急任务
    /// <summary>
    /// 22304 and 22305 also sit in the ward block, between BUY_PATIENT and
    /// CREATE_EMERGENCY_PATIENT.
    /// </summary>
    public const short REFRESH_EMERGENCY_INFO = 22305;      //刷新紧急任务信息


    //商城广告
    public const short SHOW_AD = 24000;
    /// <summary>
    /// Ad codes are the consecutive 24000 to 24002.
    /// </summary>
    public const short SHOW_AD_REWARD = 24001;
    public const short GET_DIAMOND_BY_AD = 24002;

    //新的抢救部分
    public const short SAVE_DEAD_PATIENT = 22312;   //抢救死者
    public const short SPEED_SAVE_PATIENT = 22313;  //加速抢救

    //更新礼包
    public const short GET_UPDATE_GIFT = 21800;

    //周月礼包
    public const short ON_GET_WEEK_MONTH_REV = 21801;


    //联运促销礼包
    public const short ON_GET_PROMOTE_GIFT = 23150;

    //招聘室中的钻石开通服务器推广
    public const short ON_OPEN_WORKER_PROMOTE = 22113;

    /// <summary>
    /// Together with 21800, 21801 and 23150 above, this is a lone code with no neighbouring values
    /// in use.
    /// </summary>
    public const short ON_GET_GATE_REV = 25100; // 领取关卡开启奖励

    //挑战系统部分

    //挑战关卡
    public const short ON_START_CHALLENGE = 25000;//开始关卡挑战
    /// <summary>
    /// Challenge stage and challenge patient codes share one run, 25000 to 25005.
    /// </summary>
    public const short ON_COMPLETE_CHALLENGE = 25001;//通关后领取奖励
    //挑战病人
    public const short CREATE_CHALLENGE_PATIENT = 25002;//创建挑战病人
    public const short KILL_CHALLENGE_PATIENT = 25003;//服务器验证死亡的挑战病人
    public const short GET_CHALLENGE_LEVEL_INFO = 25004;//拉取最新的章节组别和关卡
    public const short START_CHALLENGE_TIME = 25005;//开始挑战界面倒计時协议

    #region 竞赛界面
    /// <summary>
    /// Contest codes fill 25200 to 25209 with no gaps.
    /// </summary>
    public const short ON_GET_MEDICAL_TASK = 25200;             // 获取竞赛任务
    public const short ON_START_MEDICAL_TASK = 25201;           // 开始任务
    public const short ON_COMPELETE_MEDICAL_TASK = 25202;       // 获取任务奖励
    public const short ON_GET_MEDICAL_COUNT = 25203;            // 玩家比赛次数（比赛冠军所需要的）
    public const short ON_GET_MEDICAL_SCHEDULE_RANKING = 25204; // 日程密度
    public const short ON_GET_MEDICAL_RANKING = 25205;          // 获取竞技挑战 全服玩家排行榜
    public const short ON_GET_MEDICAL_SCHEDULE_REV = 25206;     // 日程密度 领取奖励
    public const short ON_GET_MEDICAL_SCHEDULE_DELETE = 25207;     // 日程密度 获得砍瓜菜
    public const short ON_GET_MEDICAL_SCHEDULE_REFRESH = 25208;    // 日程密度 刷新日程
    public const short ON_ADD_MEDICAL_TASK_PATIENT = 25209;    // 添加病人 
    #endregion

    //新的抢救部分
   
    public const short ON_GET_SPECIAL_PATIENT_REWARD = 22315;      //VIP 获得金币奖励
    /// <summary>
    /// The three VIP codes, 22315 to 22317, also fall in the ward block.
    /// </summary>
    public const short ON_CREATE_SPECIAL_PATIENT_MSG = 22316;      //VIP 创建提示信息
    public const short ON_REFUSE_SPECIAL_PATIENT = 22317;      //VIP 拒绝录取病人
   

    //交换好友信息
    public const short ON_SET_FACEBOOK_ID = 25400;      //设置FaceBook
    /// <summary>
    /// Friend codes span 25400 to 25409. ON_GET_RECOMMEND (25403) is declared after 25405, and
    /// 25406 is the only unused value in the span.
    /// </summary>
    public const short ON_EXCHANGE_FRIENDIDS = 25401;      //交换好友信息
    public const short ON_GET_SHARE_REWARD = 25402;      //分享奖励
    public const short ON_ADD_FRIEND = 25404;      //添加好友
    public const short ON_DELETE_FRIEND = 25405;      //删除好友

    public const short ON_GET_RECOMMEND = 25403;      //推荐好友

    public const short ON_SEND_FRIEND_GIFT = 25407;     //通过Intensive发小喇叭
    public const short ON_GET_FRIEND_GIFT = 25408;      //领取礼物
    /// <summary>
    /// 25409 is the highest code in the class. Values stay under the short maximum of 32767, and a
    /// code above that would not compile as a short constant.
    /// </summary>
    public const short ON_GET_EQUEST_LIST = 25409;      //拉取请求列表
}
