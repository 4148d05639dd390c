/*
 * Shows one fixed-asset record for editing, then saves changes to it or deletes it. On the first
 * request Page_Load checks the edit permission, fills the four dropdowns from lookup data, and
 * loads the record named by the BFA_FixedAssetsID query value. It keeps the loaded model in view
 * state. btnAdd_Click later takes that same model back out, overwrites its editable fields from
 * the controls and updates it, so fields the form does not show keep their loaded values.
 * btnDelete_Click checks a separate permission, deletes the record and writes a log entry
 * describing it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VTSoft.Utility;

public class Module_FixedAssets_FixedEdit : CheckPage
{
    protected TextBox txtFixedAssetsName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtGuiGeXingHao;
    protected DropDownList ddlBuMeng;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected DropDownList ddlShiYongRen;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected DropDownList ddlZiChangLeiBei;
    protected DropDownList ddlZiChangZhuanKuang;
    protected TextBox txtGouJianRiQi;
    protected TextBox txtShuLiang;
    protected TextBox txtYuanZhi;
    protected TextBox txtJingZhi;
    protected TextBox txtShiYongNianXian;
    protected TextBox txtCunFanWeiZhi;
    protected TextBox txtChaiWuBianHao;
    protected TextBox txtFixedAssetsNo;
    protected TextBox txtBFA_ShuoMing;
    protected Literal litcreate;
    protected Literal litupdate;
    protected Button btnAdd;
    protected Button btnDelete;
    protected Button btnReturn;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding and loading run only on the first request. On postbacks the dropdown items and
        // entered values return from view state, so rebinding here would add the items twice and
        // replace the user's edits.
        if (!IsPostBack)
        {
            // An ID of 0 means the query value was absent or not an integer, and the request goes
            // to the parameter error page instead.
            if (this.BFA_FixedAssetsID != 0)
            {
                Library.BLL.S_UsersBus user = new Library.BLL.S_UsersBus();
                if (!user.CheckPagePermission("S003M007F002"))
                {
                    Server.Transfer("~/wrong.aspx");
                    return;
                }
                // The four lists must be filled before the SelectedValue assignments below, so the
                // stored texts can be matched to existing items.
                BindDepart();
                BindUsers();
                zichangleibei();
                zichangzhuankuang();
                Library.BLL.B_FixedAssetsBus bfa = new Library.BLL.B_FixedAssetsBus();
                Library.Model.B_FixedAssetsModel fixedmodel = bfa.GetModel(this.BFA_FixedAssetsID);
                if (fixedmodel != null)
                {
                    txtFixedAssetsName.Text = fixedmodel.BFA_FixedAssetsName;                    
                    txtBFA_ShuoMing.Text = fixedmodel.BFA_ShuoMing;
                    txtChaiWuBianHao.Text = fixedmodel.BFA_ChaiWuBianHao;
                    txtCunFanWeiZhi.Text = fixedmodel.BFA_CunFanWeiZhi;                    
                    txtFixedAssetsNo.Text = fixedmodel.BFA_FixedAssetsNo;
                    txtGouJianRiQi.Text = fixedmodel.BFA_GouJianRiQi.ToShortDateString();
                    txtGuiGeXingHao.Text = fixedmodel.BFA_GuiGeXingHao;
                    txtJingZhi.Text = fixedmodel.BFA_JingZhi.ToString();
                    txtShiYongNianXian.Text = fixedmodel.BFA_ShiYongNianXian.ToString();
                    txtShuLiang.Text = fixedmodel.BFA_ShuLiang.ToString();
                    txtYuanZhi.Text = fixedmodel.BFA_YuanZhi.ToString();
                    ddlBuMeng.SelectedValue = fixedmodel.BFA_ShiYongPuMeng;
                    ddlShiYongRen.SelectedValue = fixedmodel.BFA_ShiYongRen;
                    ddlZiChangLeiBei.SelectedValue = fixedmodel.BFA_FixedAssetsType;
                    ddlZiChangZhuanKuang.SelectedValue = fixedmodel.BFA_ShiYongQingKuang;
                    // Each stamp shows as the user name in brackets followed by the time, for
                    // example "[name]" and then the Created value.
                    litcreate.Text = "[" + fixedmodel.BFA_CreatedBy + "]" + fixedmodel.BFA_Created.ToString();
                    litupdate.Text = "[" + fixedmodel.BFA_ModifiedBy + "]" + fixedmodel.BFA_Modified.ToString();
                    // When Exists reports the record's asset number, the department, user and
                    // location controls are disabled, so this page does not let them be changed.
                    if (bfa.Exists(fixedmodel.BFA_FixedAssetsNo))
                    {
                        ddlBuMeng.Enabled = false;
                        ddlShiYongRen.Enabled = false;
                        txtCunFanWeiZhi.Enabled = false;
                    }
                    // The model is kept in view state so btnAdd_Click can reuse it, and its ID and
                    // creation fields survive the postback. View state storage needs the model
                    // type to be serializable.
                    ViewState["temp"] = fixedmodel;                 
                    
                }
                else
                {
                    Server.Transfer("~/EParameter.aspx");
                    return;
                }
            }
            else
            {
                Server.Transfer("~/EParameter.aspx");
                return;
            }
        }
    }
    /// <summary>
    /// Read from the query string on every access, including postbacks, with 0 as the default when
    /// the value is missing or not numeric.
    /// </summary>
    public int BFA_FixedAssetsID
    {
        get
        {
            return WebHelper.GetIntParam(Request, "BFA_FixedAssetsID", 0);
        }
    }
    /// <summary>
    /// Fills ddlZiChangLeiBei from lookup rows filtered by field name and ordered by BDD_IsOrder.
    /// Each item uses the same column for text and value, so SelectedItem.Text and SelectedValue
    /// always agree.
    /// </summary>
    protected void zichangleibei()
    {
        Library.BLL.B_DropDownFiledBus dd = new Library.BLL.B_DropDownFiledBus();
        DataSet ds = dd.GetList("BDD_DropFiledName='资产类别' order by BDD_IsOrder asc");
        foreach (DataRow r in ds.Tables[0].Rows)
        {
            ddlZiChangLeiBei.Items.Add(new ListItem(r["BDD_DropFiledValue"].ToString(), r["BDD_DropFiledValue"].ToString()));
        }
    }
    /// <summary>
    /// Same pattern as zichangleibei, with a different field-name filter, for ddlZiChangZhuanKuang.
    /// </summary>
    protected void zichangzhuankuang()
    {
        Library.BLL.B_DropDownFiledBus dd = new Library.BLL.B_DropDownFiledBus();
        DataSet ds = dd.GetList("BDD_DropFiledName='资产状况' order by BDD_IsOrder asc");
        foreach (DataRow r in ds.Tables[0].Rows)
        {
            ddlZiChangZhuanKuang.Items.Add(new ListItem(r["BDD_DropFiledValue"].ToString(), r["BDD_DropFiledValue"].ToString()));
        }
    }
    /// <summary>
    /// Passes an empty filter to GetList and uses each department name as both text and value, so
    /// the record stores the name rather than a key.
    /// </summary>
    protected void BindDepart()
    {
        Library.BLL.S_DepartmentBus dep = new Library.BLL.S_DepartmentBus();
        DataSet ds = dep.GetList("");
        foreach (DataRow r in ds.Tables[0].Rows)
        {
            ddlBuMeng.Items.Add(new ListItem(r["SD_DepName"].ToString(), r["SD_DepName"].ToString()));
        }
    }
    /// <summary>
    /// Uses each user's real name as both text and value, which is what the record's BFA_ShiYongRen
    /// stores and matches on load.
    /// </summary>
    protected void BindUsers()
    {
        Library.BLL.S_UsersBus user = new Library.BLL.S_UsersBus();
        DataSet ds = user.GetAllList();
        foreach (DataRow r in ds.Tables[0].Rows)
        {
            ddlShiYongRen.Items.Add(new ListItem(r["SU_RealName"].ToString(), r["SU_RealName"].ToString()));
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {        
        Library.BLL.S_UsersBus user = new Library.BLL.S_UsersBus();
        // Repeats the edit permission check because a postback does not run the check in
        // Page_Load.
        if (!user.CheckPagePermission("S003M007F002"))
        {
            Server.Transfer("~/wrong.aspx");
            return;
        }
        Library.BLL.B_FixedAssetsBus bfa = new Library.BLL.B_FixedAssetsBus();        
        // The model set on the first load is reused rather than built fresh, so fields not shown
        // on the form keep their stored values.
        Library.Model.B_FixedAssetsModel fixedmodel = (Library.Model.B_FixedAssetsModel)ViewState["temp"];

        fixedmodel.BFA_ChaiWuBianHao = txtChaiWuBianHao.Text.Trim();
        fixedmodel.BFA_CunFanWeiZhi = txtCunFanWeiZhi.Text.Trim();
        fixedmodel.BFA_FixedAssetsName = txtFixedAssetsName.Text.Trim();
        fixedmodel.BFA_FixedAssetsType = ddlZiChangLeiBei.SelectedItem.Text;
        DateTime tmp = System.DateTime.Now;
        // If TryParse fails, for example on "abc", the purchase date is set to the current time
        // instead of keeping the old value.
        if (DateTime.TryParse(txtGouJianRiQi.Text.Trim(), out tmp))
        {
            fixedmodel.BFA_GouJianRiQi = Convert.ToDateTime(txtGouJianRiQi.Text.Trim());
        }
        else
        {
            fixedmodel.BFA_GouJianRiQi = System.DateTime.Now;
        }
        fixedmodel.BFA_GuiGeXingHao = txtGuiGeXingHao.Text.Trim();
        // An empty net value saves as 0, and the original value below follows the same rule.
        if (txtJingZhi.Text.Trim().Length > 0)
        {
            fixedmodel.BFA_JingZhi = Convert.ToDecimal(txtJingZhi.Text.Trim());
        }
        else
        {
            fixedmodel.BFA_JingZhi = 0;
        }
        if (txtYuanZhi.Text.Trim().Length > 0)
        {
            fixedmodel.BFA_YuanZhi = Convert.ToDecimal(txtYuanZhi.Text.Trim());
        }
        else
        {
            fixedmodel.BFA_YuanZhi = 0;
        }
        fixedmodel.BFA_Modified = System.DateTime.Now;        
        fixedmodel.BFA_ModifiedBy = User.Identity.Name;
        // An empty service life saves as 1, and the quantity further down also defaults to 1.
        if (txtShiYongNianXian.Text.Trim().Length > 0)
        {
            fixedmodel.BFA_ShiYongNianXian = Convert.ToInt32(txtShiYongNianXian.Text.Trim());
        }
        else
        {
            fixedmodel.BFA_ShiYongNianXian = 1;
        }
        // Stores the selected item's text, which equals its value because each list was built with
        // one column for both.
        fixedmodel.BFA_ShiYongPuMeng = ddlBuMeng.SelectedItem.Text;
        fixedmodel.BFA_ShiYongQingKuang = ddlZiChangZhuanKuang.SelectedItem.Text;
        fixedmodel.BFA_ShiYongRen = ddlShiYongRen.SelectedItem.Text;
        if (txtShuLiang.Text.Trim().Length > 0)
        {
            fixedmodel.BFA_ShuLiang = Convert.ToInt32(txtShuLiang.Text.Trim());
        }
        else
        {
            fixedmodel.BFA_ShuLiang = 1;
        }
        fixedmodel.BFA_ShuoMing = txtBFA_ShuoMing.Text.Trim();
        bfa.Update(fixedmodel);
        // After saving, the script shows an alert and reloads the page with the same ID, so
        // Page_Load runs as a first request and shows the saved values with the new modified
        // stamp.
        ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('保存成功');window.location.href='FixedEdit.aspx?BFA_FixedAssetsID=" + this.BFA_FixedAssetsID + "';</script>");
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");        
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        Library.BLL.S_UsersBus user = new Library.BLL.S_UsersBus();        
        // Deleting uses a different permission code from editing, so a user may be allowed to edit
        // but not delete.
        if (user.CheckPagePermission("S003M007F003"))
        {
            if (this.BFA_FixedAssetsID != 0)
            {
                Library.BLL.B_FixedAssetsBus bfa = new Library.BLL.B_FixedAssetsBus();
                // The record is read before Delete so the log entry can still describe it
                // afterward.
                Library.Model.B_FixedAssetsModel fa = bfa.GetModel(this.BFA_FixedAssetsID);
                // If the record is missing, nothing is deleted or logged, yet the success alert
                // below is still registered.
                if (fa != null)
                {
                    bfa.Delete(this.BFA_FixedAssetsID);
                    Library.Model.S_LogsModel model = new Library.Model.S_LogsModel();
                    Library.BLL.S_LogsBus bus = new Library.BLL.S_LogsBus();
                    model.SL_Description = "用户名： " + User.Identity.Name + ", 删除了固定资产名称：" + fa.BFA_FixedAssetsName + ",规格" + fa.BFA_GuiGeXingHao + ",资产编号：" + fa.BFA_FixedAssetsNo
                        + ",财务编号" + fa.BFA_ChaiWuBianHao;
                    model.SL_IP = WebHelper.GetIPAddress();
                    model.SL_CreateTime = System.DateTime.Now;
                    model.SL_Page = WebHelper.GetRawUrl();
                    model.SL_UserID = User.Identity.Name;
                    bus.Add(model);
                }
                // When the ID is 0 no script is registered, and the page simply re-renders.
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('删除成功');window.location.href='Default.aspx';</script>");
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
        }
    } 
}
