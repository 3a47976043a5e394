using UnityEngine;
///<summary>
///建筑类型枚举
///</summary>
public  enum   BuildType
{
	 DiagnosisBuild =     1,  //诊断建筑
     CureBuild =     2,  //救治建筑
     IncidentalBuild =     3,  //突发建筑
     Savior =     4,  //主角建筑
     /// <summary>
     /// Values do not follow declaration order (WarmBuild is 6, StudyBuild 5), so match by value,
     /// not position.
     /// </summary>
     WarmBuild =     6,  //温补建筑
     StudyBuild =     5,   //研究建筑
     ShopBuild =     7,   //商店建筑
     DrinkBuild = 8,   //饮食商店
     TreeBuild = 9,    //大树卡牌
     DrawBuild = 10 //抽卡建筑

}
