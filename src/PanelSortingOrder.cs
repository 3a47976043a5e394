/// <summary>
/// Five sorting levels with implicit values, Normal 0 through Error 4.
/// </summary>
public enum PanelSortingOrder
{
    Normal,
    Top,
    Guide,
    Loading,
    Error
}
