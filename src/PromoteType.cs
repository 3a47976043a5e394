/// <summary>
/// Two promotion kinds numbered 0 and 1, with Diamond as the zero default.
/// </summary>
public enum PromoteType
{
	Diamond,
	Cash
}
