namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
    }
}
