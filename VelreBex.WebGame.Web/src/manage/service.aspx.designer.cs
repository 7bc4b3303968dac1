namespace VelreBex.WebGame.Web.manage
{
    public partial class service
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Panel AddItems;

        protected global::System.Web.UI.WebControls.TextBox Titles;

        protected global::System.Web.UI.WebControls.TextBox QQ;

        protected global::System.Web.UI.WebControls.TextBox Msn;

        protected global::System.Web.UI.WebControls.TextBox Mobile;

        protected global::System.Web.UI.WebControls.TextBox Telphone;

        protected global::System.Web.UI.WebControls.TextBox Fax;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Panel ListItems;
    }
}
