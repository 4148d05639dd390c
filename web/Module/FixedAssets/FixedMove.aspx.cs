/*
 * Moves a fixed asset to a new location, department and user, and keeps a history of each move. On
 * first load the page checks a permission code, fills the department and user dropdowns, loads the
 * asset named by the query id into the form, lists its past history rows, and stores the loaded
 * model in ViewState. On save it checks the permission again and takes that stored model. It then
 * writes a history row from the model's old values plus the form's new ones, adds a log entry, and
 * overwrites and saves the asset.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Library.Model;
using Library.BLL;
using VTSoft.Utility;
public partial class Module_FixedAssets_FixedMove : CheckPage
{
    /// <summary>
    /// The 0 passed here is the fallback, and Page_Load treats 0 as no asset given.
    /// </summary>
    public int BFA_FixedAssetsID
    {
        get
        {
            return WebHelper.GetIntParam(Request, "BFA_FixedAssetsID", 0);
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request, so postbacks do not add the dropdown items a
        // second time.
        if (!IsPostBack)
        {
            if (BFA_FixedAssetsID != 0)
            {
                S_UsersBus user = new S_UsersBus();
                // btnAdd_Click checks the same permission code, so the two must change together.
                bool isright = user.CheckPagePermission("S003M007F006");
                if (isright == false)
                {
                    Server.Transfer("~/wrong.aspx");
                    return;
                }
                BindDepart();
                BindUsers();
                B_FixedAssetsBus fixedbus = new B_FixedAssetsBus();
                B_FixedAssetsModel fixedmodel = fixedbus.GetModel(BFA_FixedAssetsID);
                if (fixedmodel != null)
                {
                    this.txtFixedAssetsName.Text = fixedmodel.BFA_FixedAssetsName;
                    this.txtCunFanWeiZhi.Text = fixedmodel.BFA_CunFanWeiZhi;
                    this.txtFixedAssetsNo.Text = fixedmodel.BFA_FixedAssetsNo;
                    this.txtGuiGeXingHao.Text = fixedmodel.BFA_GuiGeXingHao;
                    this.txtShuLiang.Text = fixedmodel.BFA_ShuLiang.ToString();
                    this.txtShiYongBuMeng.Text = fixedmodel.BFA_ShiYongPuMeng;
                    this.txtShiYongRen.Text = fixedmodel.BFA_ShiYongRen;
                    // The new-location box starts with the current location, so leaving it
                    // untouched keeps the asset where it is.
                    this.txtXinCunFanWeiZhi.Text = fixedmodel.BFA_CunFanWeiZhi;
                    // The change time is filled in as server-local text, and btnAdd_Click parses
                    // it back.
                    this.txtBianGengTime.Text = DateTime.Now.ToString();
                    DataListBind(fixedmodel.BFA_FixedAssetsNo);
                    // btnAdd_Click uses this stored snapshot and does not reread the asset from
                    // the database.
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
    protected void DataListBind(string bianhao)
    {
        B_FixedAssetsHistoryBus hisbus = new B_FixedAssetsHistoryBus();
        // Single quotes are doubled so the number fits inside a SQL string literal, and null
        // becomes empty. For example, O'K becomes 'O''K'. The filter text also carries the
        // ordering, which puts the highest history id first.
        string strWhere = " BFAH_FixedAssetsNo='"+(bianhao ?? "").Replace("'", "''")+"' order by BFAH_FixedAssetsID desc ";
        DataSet ds = hisbus.GetListSimple(strWhere);
        this.Repeater1.DataSource = ds;
        this.Repeater1.DataBind();
    }
    protected void BindDepart()
    {
        S_DepartmentBus departbus = new S_DepartmentBus();
        // Passes an empty filter, and each row becomes an item with the department name as text
        // and its id as value.
        DataSet ds = departbus.GetList("");
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlBuMeng.Items.Add(new ListItem(dr["SD_DepName"].ToString(), dr["SD_DepID"].ToString()));
        }
    }
    protected void BindUsers()
    {
        S_UsersBus usersbus = new S_UsersBus();
        DataSet ds = usersbus.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlShiYongRen.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        S_UsersBus user = new S_UsersBus();
        bool isright = user.CheckPagePermission("S003M007F006");
        if (isright == false)
        {
            Server.Transfer("~/wrong.aspx");
            return;
        }
        B_FixedAssetsBus fixedbus = new B_FixedAssetsBus();
        // When ViewState holds no model the block is skipped, and only the alert at the end runs.
        B_FixedAssetsModel fixedmodel = (B_FixedAssetsModel)ViewState["temp"];
        if (fixedmodel != null)
        {
            //新增历史记录
            B_FixedAssetsHistoryBus hisbus = new B_FixedAssetsHistoryBus();
            B_FixedAssetsHistoryModel hismodel = new B_FixedAssetsHistoryModel();
            // The history row copies the asset's old values before the main record is overwritten
            // below, so this order must be kept.
            hismodel.BFAH_ChaiWuBianHao = fixedmodel.BFA_ChaiWuBianHao;
            hismodel.BFAH_Created = fixedmodel.BFA_Created;
            hismodel.BFAH_CreatedBy = fixedmodel.BFA_CreatedBy;
            hismodel.BFAH_CunFanWeiZhi = fixedmodel.BFA_CunFanWeiZhi;
            hismodel.BFAH_FixedAssetsName = fixedmodel.BFA_FixedAssetsName;
            hismodel.BFAH_FixedAssetsNo = fixedmodel.BFA_FixedAssetsNo;
            hismodel.BFAH_FixedAssetsType = fixedmodel.BFA_FixedAssetsType;
            hismodel.BFAH_GouJianRiQi = fixedmodel.BFA_GouJianRiQi;
            hismodel.BFAH_GuiGeXingHao = fixedmodel.BFA_GuiGeXingHao;
            hismodel.BFAH_JingZhi = fixedmodel.BFA_JingZhi;
            hismodel.BFAH_ShiYongNianXian = fixedmodel.BFA_ShiYongNianXian;
            hismodel.BFAH_ShiYongPuMeng = fixedmodel.BFA_ShiYongPuMeng;
            hismodel.BFAH_ShiYongQingKuang = fixedmodel.BFA_ShiYongQingKuang;
            hismodel.BFAH_ShiYongRen = fixedmodel.BFA_ShiYongRen;
            hismodel.BFAH_ShuLiang = fixedmodel.BFA_ShuLiang;
            hismodel.BFAH_ShuoMing = fixedmodel.BFA_ShuoMing;
            DateTime time = DateTime.Now;
            // On a failed parse TryParse sets time to DateTime.MinValue, so an unparsable date is
            // stored as the current time instead.
            if (DateTime.TryParse(this.txtBianGengTime.Text.Trim(),out time))
            {
                hismodel.BFAH_TimeZhuanYi =Convert.ToDateTime(this.txtBianGengTime.Text.Trim());
            }
            else
            {
                hismodel.BFAH_TimeZhuanYi = DateTime.Now;
            }
            hismodel.BFAH_WhyZhuanYi =this.txtBianGengWhy.Text.Trim();
            // Stores the selected department and user display text, not the ids held as item
            // values, and the asset record gets the same text.
            hismodel.BFAH_XinShiYongPuMeng = this.ddlBuMeng.SelectedItem.Text;
            hismodel.BFAH_XinShiYongRen = this.ddlShiYongRen.SelectedItem.Text;
            hismodel.BFAH_XinWeiZhi =this.txtXinCunFanWeiZhi.Text.Trim();
            hismodel.BFAH_YuanZhi = fixedmodel.BFA_YuanZhi;
            hisbus.Add(hismodel);
            //添加log
            S_LogsModel logmodel = new S_LogsModel();
            S_LogsBus logbus = new S_LogsBus();
            // The log text holds the login name, asset name, specification, asset number, and the
            // old and new user.
            logmodel.SL_Description = "用户名： "+base.User.Identity.Name+ ", 对固定资产名称："+fixedmodel.BFA_FixedAssetsName+",规格"+fixedmodel.BFA_GuiGeXingHao+",资产编号："+fixedmodel.BFA_FixedAssetsNo+",进行了资产变更,原使用人"+fixedmodel.BFA_ShiYongRen+",新使用人"+hismodel.BFAH_XinShiYongRen;
            logmodel.SL_IP = WebHelper.GetIPAddress();
            logmodel.SL_CreateTime = DateTime.Now;
            logmodel.SL_Page = WebHelper.GetRawUrl();
            logmodel.SL_UserID = User.Identity.Name;
            logbus.Add(logmodel);
            //更新主记录
            fixedmodel.BFA_CunFanWeiZhi = hismodel.BFAH_XinWeiZhi;
            fixedmodel.BFA_ShiYongPuMeng = hismodel.BFAH_XinShiYongPuMeng;
            fixedmodel.BFA_ShiYongRen = hismodel.BFAH_XinShiYongRen;
            fixedmodel.BFA_Modified = DateTime.Now;
            fixedmodel.BFA_ModifiedBy = base.User.Identity.Name;
            fixedbus.Update(fixedmodel);
        }
        // The script shows an alert and then navigates to Default.aspx.
        ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('资产变更成功');window.location.href='Default.aspx';</script>");
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Leaves the page without saving anything.
        Response.Redirect("Default.aspx");
    }
}
