/// <summary>
/// Four kinds numbered 0 to 3, with rabbish as the zero default value.
/// </summary>
public enum workerSaleType
{
	rabbish,
	cure,
	queue,
	dead
}
