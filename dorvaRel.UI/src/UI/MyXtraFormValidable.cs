namespace dorvaRel.UI
{
    /// <summary>
    /// A window whose hosted screens validate their data before it closes; screens reach it
    /// through MyXtraUserControl.MyXtraFormValidable.
    /// </summary>
    public class MyXtraFormValidable : MyXtraForm
    {
    }
}
