/*
 * Lists fixed-asset records filtered by four drop-down lists, four text boxes and an optional
 * creation-date range, and exports the same filtered set to a spreadsheet. On the first request
 * Page_Load binds the list before the drop-downs are filled, then fills each drop-down with an
 * empty-valued "all" entry followed by rows from the business layer. DataListBind and
 * btnDaoChu_Click build identical WHERE clauses from the controls. While the repeater binds, its
 * ItemDataBound handler adds each row into the quantity and value totals, and DataListBind then
 * stores the row count.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.Print;

public partial class Module_FixedAssets_Default : CheckPage
{
    /// <summary>
    /// Each request gets a new page instance, so these totals start at zero and hold values only
    /// after a bind in the same request.
    /// </summary>
    public int totalbishu = 0;//总笔数
    public int totalshuliang = 0;//总数量
    public decimal totalyuan = 0;//总原值
    public decimal totaljing=0;//总净值
    protected void Page_Load(object sender, EventArgs e)
    {
        // DataListBind runs while every drop-down is still empty, so each SelectedValue is "" and
        // no filter is added: the first view shows all records.
        if (!this.IsPostBack)
        {
            DataListBind();
            BindDepart();
            BindUsers();
            zichangleibei();
            zichangzhuankuang();
        }
    }
    protected void zichangleibei()
    {
        Library.BLL.B_DropDownFiledBus drop = new Library.BLL.B_DropDownFiledBus();
        DataSet ds = drop.GetList("BDD_DropFiledName='资产类别' order by BDD_IsOrder asc");
        // The empty value marks "no filter": DataListBind skips a drop-down whose SelectedValue is
        // "".
        ddlZiChangLeiBei.Items.Add(new ListItem("全 部", ""));
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            // The text is the field value and the value is the ID; the filters later match on the
            // text, not the ID.
            ddlZiChangLeiBei.Items.Add(new ListItem(dr["BDD_DropFiledValue"].ToString(), dr["BDD_DropFiledID"].ToString()));
        }
    }
    protected void zichangzhuankuang()
    {
        Library.BLL.B_DropDownFiledBus drop = new Library.BLL.B_DropDownFiledBus();
        DataSet ds = drop.GetList("BDD_DropFiledName='资产状况' order by BDD_IsOrder asc");
        ddlZiChangZhuanKuang.Items.Add(new ListItem("全 部", ""));
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlZiChangZhuanKuang.Items.Add(new ListItem(dr["BDD_DropFiledValue"].ToString(), dr["BDD_DropFiledID"].ToString()));
        }
    }
    /// <summary>
    /// 获取部门
    /// </summary>
    protected void BindDepart()
    {
        Library.BLL.S_DepartmentBus depar = new Library.BLL.S_DepartmentBus();
        DataSet ds = depar.GetList("");
        ddlBuMeng.Items.Add(new ListItem("全 部", ""));
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlBuMeng.Items.Add(new ListItem(dr["SD_DepName"].ToString(), dr["SD_DepID"].ToString()));
        }
    }
    /// <summary>
    /// 绑定使用人
    /// </summary>
    protected void BindUsers()
    {
        Library.BLL.S_UsersBus user = new Library.BLL.S_UsersBus();
        DataSet da = user.GetAllList();
        ddlShiYongRen.Items.Add(new ListItem("全 部", ""));
        foreach (DataRow dr in da.Tables[0].Rows)
        {
            ddlShiYongRen.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }
    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    protected static string SqlText(string value)
    {
        // Null becomes ""; each single quote is doubled so the value stays inside its quoted SQL
        // literal, e.g. O'Neil becomes O''Neil.
        return value == null ? "" : value.Replace("'", "''");
    }
    protected void DataListBind()
    {
        Library.BLL.B_FixedAssetsBus fix = new Library.BLL.B_FixedAssetsBus();
        // " 1=1 " is always true, so every filter can be appended with a leading " and " whether
        // or not one came before it.
        String sqlwhere = " 1=1 ";

        if (ddlBuMeng.SelectedValue != "")
        {
            // Compares the column with the selected department's display text, not its ID.
            sqlwhere += " and BFA_ShiYongPuMeng='" + SqlText(ddlBuMeng.SelectedItem.Text) + "'";
        }
        if (ddlShiYongRen.SelectedValue != "")
        {
            sqlwhere += " and BFA_ShiYongRen='" + SqlText(ddlShiYongRen.SelectedItem.Text) + "'";
        }
        if (ddlZiChangLeiBei.SelectedValue != "")
        {
            sqlwhere += " and BFA_FixedAssetsType='" + SqlText(ddlZiChangLeiBei.SelectedItem.Text) + "'";
        }
        if (ddlZiChangZhuanKuang.SelectedValue != "")
        {
            sqlwhere += " and BFA_ShiYongQingKuang='" + SqlText(ddlZiChangZhuanKuang.SelectedItem.Text) + "'";
        }
        if (txtZiChangName.Text.Trim().Length > 0)
        {
            // The trimmed input is wrapped in % so it matches anywhere in the column.
            sqlwhere += " and BFA_FixedAssetsName like '%" + SqlText(txtZiChangName.Text.Trim()) + "%'";
        }
        if (txtGuiGe.Text.Trim().Length > 0)
        {
            sqlwhere += " and BFA_GuiGeXingHao like '%" + SqlText(txtGuiGe.Text.Trim()) + "%'";
        }
        if (txtZiChangNo.Text.Trim().Length > 0)
        {
            sqlwhere += " and BFA_FixedAssetsNo like '%" + SqlText(txtZiChangNo.Text.Trim()) + "%'";
        }
        if (txtCaiWuNo.Text.Trim().Length > 0)
        {
            sqlwhere += " and BFA_ChaiWuBianHao like '%" + SqlText(txtCaiWuNo.Text.Trim()) + "%'";
        }
        // The date filter applies only when both boxes are filled; one date alone is ignored.
        // Convert.ToDateTime throws FormatException on text it cannot parse.
        if (txtEndTime.Text != "" && txtStartTime.Text != "")
        {
            // Formatted with the current culture's default DateTime format, so a date-only entry
            // becomes midnight of that day.
            string start = Convert.ToDateTime(txtStartTime.Text).ToString();
            // The end is rebuilt as year-month-day plus 23:59:59, without zero padding, so records
            // from any time on the end day fall inside the between range.
            string end = Convert.ToDateTime(txtEndTime.Text).Year + "-" + Convert.ToDateTime(txtEndTime.Text).Month + "-" + Convert.ToDateTime(txtEndTime.Text).Day + " 23:59:59";
            sqlwhere += " and (BFA_Created between  '" + start + "' and '" + end + "' )";

        }

        DataSet ds = fix.GetList(sqlwhere);
        // DataBind raises Repeater1_ItemDataBound once per item, which fills totalshuliang,
        // totalyuan and totaljing.
        Repeater1.DataSource = ds;
        Repeater1.DataBind();
        // Read after binding; it is the number of rows in the whole result.
        totalbishu = ds.Tables[0].Rows.Count;
    }
    protected void btnSelect_Click(object sender, EventArgs e)
    {
        DataListBind();
    }
    protected void btnDaoChu_Click(object sender, EventArgs e)
    {
        Library.BLL.S_UsersBus user = new Library.BLL.S_UsersBus();
        // Without this permission code only an alert script is registered and no query runs.
        if (user.CheckPagePermission("S003M007F005"))
        {
            Library.BLL.B_FixedAssetsBus fix = new Library.BLL.B_FixedAssetsBus();
            String sqlwhere = " 1=1 ";

            if (ddlBuMeng.SelectedValue != "")
            {
                sqlwhere += " and BFA_ShiYongPuMeng='" + SqlText(ddlBuMeng.SelectedItem.Text) + "'";
            }
            if (ddlShiYongRen.SelectedValue != "")
            {
                sqlwhere += " and BFA_ShiYongRen='" + SqlText(ddlShiYongRen.SelectedItem.Text) + "'";
            }
            if (ddlZiChangLeiBei.SelectedValue != "")
            {
                sqlwhere += " and BFA_FixedAssetsType='" + SqlText(ddlZiChangLeiBei.SelectedItem.Text) + "'";
            }
            if (ddlZiChangZhuanKuang.SelectedValue != "")
            {
                sqlwhere += " and BFA_ShiYongQingKuang='" + SqlText(ddlZiChangZhuanKuang.SelectedItem.Text) + "'";
            }
            if (txtZiChangName.Text.Trim().Length > 0)
            {
                sqlwhere += " and BFA_FixedAssetsName like '%" + SqlText(txtZiChangName.Text.Trim()) + "%'";
            }
            if (txtGuiGe.Text.Trim().Length > 0)
            {
                sqlwhere += " and BFA_GuiGeXingHao like '%" + SqlText(txtGuiGe.Text.Trim()) + "%'";
            }
            if (txtZiChangNo.Text.Trim().Length > 0)
            {
                sqlwhere += " and BFA_FixedAssetsNo like '%" + SqlText(txtZiChangNo.Text.Trim()) + "%'";
            }
            if (txtCaiWuNo.Text.Trim().Length > 0)
            {
                sqlwhere += " and BFA_ChaiWuBianHao like '%" + SqlText(txtCaiWuNo.Text.Trim()) + "%'";
            }
            if (txtEndTime.Text != "" && txtStartTime.Text != "")
            {
                string start = Convert.ToDateTime(txtStartTime.Text).ToString();
                string end = Convert.ToDateTime(txtEndTime.Text).Year + "-" + Convert.ToDateTime(txtEndTime.Text).Month + "-" + Convert.ToDateTime(txtEndTime.Text).Day + " 23:59:59";
                sqlwhere += " and (BFA_Created between  '" + start + "' and '" + end + "' )";

            }

            // The query runs here only to count rows; the export object receives the WHERE string
            // and runs its own query.
            DataTable dt = fix.GetList(sqlwhere).Tables[0];
            // Results of 50000 rows or more are refused with an alert instead of being exported.
            if (dt.Rows.Count < 50000)
            {
                gudingzichanghuizong export = new gudingzichanghuizong();
                export.ExportDataSetToExcel(sqlwhere);
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('导出数据超出最大行数');</script>");
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
            return;
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("FixedAdd.aspx");
    }
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items have no data row, so only item and alternating-item
        // rows are summed.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView row = (DataRowView)e.Item.DataItem;
            // Columns are read by position 6, 7 and 8, so the column order returned by GetList
            // must keep quantity, original value and net value there; a DBNull in them throws
            // InvalidCastException.
            totalshuliang += Convert.ToInt32(row[6]);      
            totalyuan += Convert.ToDecimal(row[7]);
            totaljing += Convert.ToDecimal(row[8]);
        }
    }
}
