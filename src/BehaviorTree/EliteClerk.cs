namespace BehaviorTree
{
	/// <summary>
	/// The tree of the elite clerks (Mercy, Oriana, ZenJustice): a clerk's tree of their own kind.
	/// </summary>
	public class EliteClerk : NomalClerk
	{
	}
}
