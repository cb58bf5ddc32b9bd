// Stand-in for DevExpress's command link; disabled, it renders with no href.
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxClasses.Internal;

public class InternalHyperLink : HyperLink { }
