namespace VelreBex.WebGame.Web.manage
{
    public partial class ads
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Panel AddItems;

        protected global::System.Web.UI.WebControls.TextBox Titles;

        protected global::VelreBex.Upload.Upload TorrolinUploader;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Panel ListItems;
    }
}
