using System;
using System.Web.Security;

/// <summary>
/// 页面基类: a visitor who has not signed in is sent to the sign-in page.
/// </summary>
public class CheckPage : System.Web.UI.Page
{
    protected override void OnInit(EventArgs e)
    {
        if (!User.Identity.IsAuthenticated)
        {
            FormsAuthentication.RedirectToLoginPage();
            Response.End();
        }
        base.OnInit(e);
    }
}
