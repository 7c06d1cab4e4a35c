/// <summary>
/// One of three root kinds: Dialog, UI or Base.
/// </summary>
public enum TouchBlockerRootType
{
    Dialog,
    UI,
    Base
}
