/*
 * Admin form for the single site configuration row, Id 1. On first load it copies the stored
 * fields into the text boxes. On submit it builds a new entity from the boxes plus fixed values,
 * updates that row, and reports success or failure in a script alert that reloads the page.
 */
using System;
using VelreBex.Common;
using VelreBex.Encrypt;
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Expand;
using VelreBex.WebGame.Operation;


namespace VelreBex.WebGame.Web.manage
{
    public class configure : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox WebSiteName;
        protected System.Web.UI.WebControls.TextBox WebUrl;
        protected System.Web.UI.WebControls.TextBox Contact;
        protected System.Web.UI.WebControls.TextBox TelPhone;
        protected System.Web.UI.WebControls.TextBox Fax;
        protected System.Web.UI.WebControls.TextBox Mobile;
        protected System.Web.UI.WebControls.TextBox WebIcp;
        protected System.Web.UI.WebControls.TextBox Email;
        protected System.Web.UI.WebControls.TextBox WebTitle;
        protected System.Web.UI.WebControls.TextBox KeyWords;
        protected System.Web.UI.WebControls.TextBox DEscription;
        protected System.Web.UI.WebControls.TextBox Compay;
        protected System.Web.UI.WebControls.TextBox OfficeAdd;
        protected System.Web.UI.WebControls.TextBox PostCode;
        protected System.Web.UI.WebControls.TextBox Visitors;
        protected System.Web.UI.WebControls.TextBox Associators;
        protected System.Web.UI.WebControls.TextBox HotKeyWord;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling only on the first load keeps posted edits from being overwritten before
            // btnSubmit_Click reads them. The client hook makes the button run PageValid, a script
            // function expected on the page; the post is cancelled when it returns false.
            if (!this.Page.IsPostBack)
            {
                getOne();
                btnSubmit.Attributes.Add("onclick", "return PageValid();");
            }
        }
        private void getOne()
        {
            D_ConfigureEntity entity = new D_Configure().GetD_ConfigureEntity(1);
            // With no stored row the boxes stay empty, and a later submit still targets Id 1.
            if (entity == null) return;
            Compay.Text = entity.Compay;
            Contact.Text = entity.Contact;
            DEscription.Text = entity.DEscription;
            Email.Text = entity.Email;
            Fax.Text = entity.Fax;
            Mobile.Text = entity.Mobile;
            KeyWords.Text = entity.KeyWords;
            OfficeAdd.Text = entity.OfficeAdd;
            PostCode.Text = entity.PostCode;
            TelPhone.Text = entity.TelPhone;
            WebIcp.Text = entity.WebIcp;
            WebSiteName.Text = entity.WebSiteName;
            WebTitle.Text = entity.WebTitle;
            WebUrl.Text = entity.WebUrl;
            // The numeric counters are shown as text here and parsed back with CheckInt on submit.
            Visitors.Text = entity.Visitors.ToString();
            Associators.Text = entity.Associators.ToString();
            HotKeyWord.Text = entity.HotKeyWord;
        }


        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The entity is built from scratch, so any field not assigned below keeps the default
            // value of a new object rather than the stored one.
            D_ConfigureEntity entity = new D_ConfigureEntity();
            entity.Author = "Torrolin [contact@studio.example]";
            entity.Compay = Utility.CheckStr(Compay.Text);
            entity.Contact = Utility.CheckStr(Contact.Text);
            entity.DEscription = Utility.CheckStr(DEscription.Text);
            entity.Email = Utility.CheckStr(Email.Text);
            entity.Fax = Utility.CheckStr(Fax.Text);
            entity.Generator = "Torrolin!NT asp.net 2.0 ,Microsoft SQL Server 2000";
            entity.KeyWords = Utility.CheckStr(KeyWords.Text);
            entity.Mobile = Utility.CheckStr(Mobile.Text);
            entity.OfficeAdd = Utility.CheckStr(OfficeAdd.Text);
            entity.PostCode = Utility.CheckStr(PostCode.Text);
            entity.TelPhone = Utility.CheckStr(TelPhone.Text);
            entity.WebIcp = Utility.CheckStr(WebIcp.Text);
            entity.WebSiteName = Utility.CheckStr(WebSiteName.Text);
            entity.WebTitle = Utility.CheckStr(WebTitle.Text);
            entity.WebUrl = Utility.CheckStr(WebUrl.Text);
            // Skin and start language are fixed values, not taken from the form.
            entity.DefaultSkin = 1;
            entity.StartLanguage = "";
            entity.Associators = Utility.CheckInt(Associators.Text);
            entity.Visitors = Utility.CheckInt(Visitors.Text);
            entity.HotKeyWord = Utility.CheckStr(HotKeyWord.Text);
            // Id is forced to 1 so the update always targets the one configuration row.
            entity.Id = 1;
            // A result greater than zero counts as success. Either alert then reloads the page
            // with an empty query through location.href="?".
            if (new D_Configure().Update(entity) > 0)
                Response.Write("<script>alert(\"提交成功\");location.href=\"?\";</script>");
            else
                Response.Write("<script>alert(\"提交失败\");location.href=\"?\";</script>");
        }
    }
}
