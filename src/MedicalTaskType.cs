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
