/// <summary>
/// Popup kinds numbered from 1, running from Setting 1 to Exit 4.
/// </summary>
public enum PopupType
{
    Setting =1,
    RateUs,
    MainMenu,
    Exit
}
