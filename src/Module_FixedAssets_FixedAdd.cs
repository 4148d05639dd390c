/*
 * Web page for adding one fixed-asset record. On the first request it checks the page permission,
 * then fills the department, user, category and status dropdowns, sets the acquisition date to the
 * current time and fills the asset number from GetGDZCNumber. When the add button is clicked, it
 * checks the permission again and copies the trimmed inputs into a B_FixedAssetsModel, using
 * defaults for blank numeric fields. It then saves the model through B_FixedAssetsBus.Add and
 * sends a script that shows an alert and navigates to Default.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Module_FixedAssets_FixedAdd : CheckPage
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
    protected Button btnAdd;
    protected Button btnReturn;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding runs only on the first request because every bind method appends items without
        // clearing the list, so binding again on a postback would duplicate the entries kept in
        // view state.
        if (!IsPostBack)
        {
            Library.BLL.S_UsersBus user = new Library.BLL.S_UsersBus();
            if (!user.CheckPagePermission("S003M007F001"))
            {
                Server.Transfer("~/wrong.aspx");
            }
            else
            {
                BindDepart();
                BindUsers();
                zichangleibei();
                zichangzhuankuang();

                // The date is written with the current culture's format, and btnAdd_Click parses
                // it back with that same culture.
                txtGouJianRiQi.Text = System.DateTime.Now.ToString();
                Library.BLL.B_FixedAssetsBus fix = new Library.BLL.B_FixedAssetsBus();
                // The number is only a starting value: whatever is left in the text box on
                // postback is what gets saved.
                txtFixedAssetsNo.Text = fix.GetGDZCNumber().ToString();
            }
        }
    }

    /// <summary>
    /// Appends one item per matching row, ordered by BDD_IsOrder. The item text is
    /// BDD_DropFiledValue and the item value is BDD_DropFiledID.
    /// </summary>
    protected void zichangleibei()
    {
        Library.BLL.B_DropDownFiledBus bus = new Library.BLL.B_DropDownFiledBus();
        DataSet ds = bus.GetList("BDD_DropFiledName='资产类别' order by BDD_IsOrder asc");
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlZiChangLeiBei.Items.Add(new ListItem(dr["BDD_DropFiledValue"].ToString(), dr["BDD_DropFiledID"].ToString()));
        }
    }

    protected void zichangzhuankuang()
    {
        Library.BLL.B_DropDownFiledBus bus = new Library.BLL.B_DropDownFiledBus();
        DataSet ds = bus.GetList("BDD_DropFiledName='资产状况' order by BDD_IsOrder asc");
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlZiChangZhuanKuang.Items.Add(new ListItem(dr["BDD_DropFiledValue"].ToString(), dr["BDD_DropFiledID"].ToString()));
        }
    }

    protected void BindDepart()
    {
        Library.BLL.S_DepartmentBus department = new Library.BLL.S_DepartmentBus();
        DataSet ds = department.GetList("");
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlBuMeng.Items.Add(new ListItem(dr["SD_DepName"].ToString(), dr["SD_DepID"].ToString()));
        }
    }

    protected void BindUsers()
    {
        Library.BLL.S_UsersBus user = new Library.BLL.S_UsersBus();
        DataSet ds = user.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlShiYongRen.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Library.BLL.S_UsersBus user = new Library.BLL.S_UsersBus();
        // The permission is checked again because a click postback skips the first-request branch
        // of Page_Load.
        if (!user.CheckPagePermission("S003M007F001"))
        {
            Server.Transfer("~/wrong.aspx");
            return;
        }
        Library.BLL.B_FixedAssetsBus fixedAssets = new Library.BLL.B_FixedAssetsBus();
        Library.Model.B_FixedAssetsModel fixModel = new Library.Model.B_FixedAssetsModel();
        fixModel.BFA_ChaiWuBianHao = txtChaiWuBianHao.Text.Trim();
        fixModel.BFA_Created = System.DateTime.Now;
        fixModel.BFA_CreatedBy = User.Identity.Name;
        fixModel.BFA_CunFanWeiZhi = txtCunFanWeiZhi.Text.Trim();
        fixModel.BFA_FixedAssetsName = txtFixedAssetsName.Text.Trim();
        fixModel.BFA_FixedAssetsNo = txtFixedAssetsNo.Text.Trim();
        // Saves the item's display text, not its ID. SelectedItem is null when the list has no
        // rows, so this line needs at least one item.
        fixModel.BFA_FixedAssetsType = ddlZiChangLeiBei.SelectedItem.Text;
        DateTime dt = System.DateTime.Now;
        // A blank or unparseable date such as "abc" falls back to the current time. On success,
        // Convert.ToDateTime parses the same text again with the current culture.
        if (System.DateTime.TryParse(txtGouJianRiQi.Text.Trim(), out dt))
        {
            fixModel.BFA_GouJianRiQi = Convert.ToDateTime(txtGouJianRiQi.Text.Trim());
        }
        else
        {
            fixModel.BFA_GouJianRiQi = System.DateTime.Now;
        }
        fixModel.BFA_GuiGeXingHao = txtGuiGeXingHao.Text.Trim();
        // A blank value becomes 0, but non-numeric text such as "12a" makes Convert.ToDecimal
        // throw a FormatException and the record is not saved.
        if (txtJingZhi.Text.Trim().Length > 0)
        {
            fixModel.BFA_JingZhi = Convert.ToDecimal(txtJingZhi.Text.Trim());
        }
        else
        {
            fixModel.BFA_JingZhi = 0;
        }
        if (txtYuanZhi.Text.Trim().Length > 0)
        {
            fixModel.BFA_YuanZhi = Convert.ToDecimal(txtYuanZhi.Text.Trim());
        }
        else
        {
            fixModel.BFA_YuanZhi = 0;
        }
        fixModel.BFA_Modified = System.DateTime.Now;
        fixModel.BFA_ModifiedBy = User.Identity.Name;
        // A blank service life or quantity defaults to 1 rather than 0. For example, a blank
        // quantity is stored as 1 and "3" is stored as 3. Non-integer text throws.
        if (txtShiYongNianXian.Text.Trim().Length > 0)
        {
            fixModel.BFA_ShiYongNianXian = Convert.ToInt32(txtShiYongNianXian.Text.Trim());
        }
        else
        {
            fixModel.BFA_ShiYongNianXian = 1;
        }
        // The department, status and user are all stored by display text, so the values saved in
        // the record do not change if the IDs change later.
        fixModel.BFA_ShiYongPuMeng = ddlBuMeng.SelectedItem.Text;
        fixModel.BFA_ShiYongQingKuang = ddlZiChangZhuanKuang.SelectedItem.Text;
        fixModel.BFA_ShiYongRen = ddlShiYongRen.SelectedItem.Text;
        if (txtShuLiang.Text.Trim().Length > 0)
        {
            fixModel.BFA_ShuLiang = Convert.ToInt32(txtShuLiang.Text.Trim());
        }
        else
        {
            fixModel.BFA_ShuLiang = 1;
        }
        fixModel.BFA_ShuoMing = txtBFA_ShuoMing.Text.Trim();

        fixedAssets.Add(fixModel);
        // The script runs when the returned page loads. It shows the success alert first and then
        // navigates to Default.aspx.
        ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('添加成功');window.location.href='Default.aspx';</script>");
    }
}
