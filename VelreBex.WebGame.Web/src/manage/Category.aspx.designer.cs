namespace VelreBex.WebGame.Web.manage
{
    public partial class Category
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Panel AddItems;

        protected global::System.Web.UI.WebControls.TextBox ClassName;

        protected global::System.Web.UI.WebControls.TextBox FileName;

        protected global::System.Web.UI.WebControls.RadioButtonList State;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Panel ListItems;
    }
}
