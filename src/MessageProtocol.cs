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
    /// <summary>
    /// Guild chat takes 19, apart from world and private chat at 2 and 3. Codes are not grouped by
    /// kind.
    /// </summary>
    public const short GUILD_CHAT_MESSAGE = 19;//公会聊天
    public const short FRIEND_MESSAGE=20;//添加好友
    /// <summary>
    /// 21 is the highest code. Values run 2, 3, then 5 through 21 without gaps.
    /// </summary>
    public const short RECIVE_GIFT=21;//领取好友礼物
}
