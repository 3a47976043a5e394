/// <summary>
/// Two record kinds: isPatient at 0, the default, and isHospital at 1.
/// </summary>
public enum RecordType
{
	isPatient,
	isHospital
}
