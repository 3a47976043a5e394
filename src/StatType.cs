/// <summary>
/// Twelve statistic event kinds numbered 0 to 11 in declared order.
/// </summary>
public enum StatType
{
	Register,
	LoginServer,
	CreateRole,
	RoleLevelUp,
	GameReady,
	TutorialCompletion,
	PayConfirm,
	LoginGame,
	LogoutGame,
	VipLevelUp,
	StartStoryBattle,
	EndStoryBattle
}
