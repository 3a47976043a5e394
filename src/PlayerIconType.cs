/// <summary>
/// Its single member has value 1, so a default zero matches none.
/// </summary>
public enum PlayerIconType
{
    Facebook = 1
}
