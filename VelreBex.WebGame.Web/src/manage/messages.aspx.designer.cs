namespace VelreBex.WebGame.Web.manage
{
    public partial class messages
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Literal Literal1;

        protected global::System.Web.UI.WebControls.TextBox Revert;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
