namespace Zallavo
{
    /// <summary>
    /// Raised by FormDocumentManager once it is shown, so that MainFrm puts its cursor back.
    /// </summary>
    public delegate void ChangeCursor();
}
