namespace dorvaRel
{
    public partial class XtraFormMain : dorvaRel.UI.MyXtraForm
    {
    }
}
