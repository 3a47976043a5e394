/// <summary>
/// Seven levels whose values step by 10, from 10 up to 70.
/// </summary>
public enum RestLevel
{
	worker_control_0 = 10,
	worker_control_1 = 20,
	worker_control_2 = 30,
	worker_control_3 = 40,
	worker_control_4 = 50,
	worker_control_5 = 60,
	worker_control_6 = 70
}
