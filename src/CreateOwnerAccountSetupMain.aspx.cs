using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Prt;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Web;

namespace Welririx.Billing
{
    /// <summary>
    /// Code-behind for the setup form; the applet drives all loading and saving, so Page_Load does
    /// nothing here.
    /// </summary>
    public class CreateOwnerAccountSetupMain : Page
    {
        protected Welririx.UI.Web.Controls.EditBox ebRequestType; 
        protected Welririx.UI.Web.Controls.NavigationBar navBar;
        protected Welririx.UI.Web.Controls.GroupArea GroupArea1;
    
    #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit so the Load handler is attached before the
        /// page lifecycle raises Load.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
    /// <summary>
        /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);
        }
    #endregion

        private void Page_Load(Object sender, EventArgs e)
        {

        }    
    }
}
