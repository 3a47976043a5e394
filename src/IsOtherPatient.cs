/// <summary>
/// Two flags, emergency and medical, both false in a default value.
/// </summary>
public struct IsOtherPatient
{
    public bool emergency;
    public bool medical;
}
