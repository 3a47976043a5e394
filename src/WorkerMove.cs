/// <summary>
/// Two movement values, where can_out is zero and so the default.
/// </summary>
public enum WorkerMove
{
	can_out,
	cant_out
}
