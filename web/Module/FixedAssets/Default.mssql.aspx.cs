/*
 * Fixed-asset list page: on first load it fills the department, user and status dropdowns, then
 * runs a filtered count-and-sum query and a filtered list query, binding the list to Repeater1 and
 * the totals to the public fields. The query button reruns the same filtered queries. The export
 * button applies the same filters to a wider column set and streams the result as tab-separated
 * text under an .xls name. All database work goes through the one static connection mssqldata.con,
 * which each method either opens and closes itself or leaves to SqlDataAdapter.Fill. The filter
 * clauses are built three times over and must be kept in step.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Text;
public partial class Module_FixedAssets_Default : System.Web.UI.Page
{
    /// <summary>
    /// These totals belong to this request's page. The footer reads them with &lt;%= %&gt; after
    /// bindbiao has set them.
    /// </summary>
    public string totalbishu = "0", totalshuliang = "0", totalyuan = "0", totaljing = "0";
    /// <summary>
    /// Runs only on the first request; on postbacks the dropdown items and selections come back
    /// from view state and the buttons do the rebinding. bind must run before bindbiao because the
    /// filters read each dropdown's SelectedValue, which on first load is the blank first item, so
    /// every asset is listed.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            bind();
            binddo();
            bindbiao();
        }
    }
    /// <summary>
    /// Loads departments and staff into their dropdowns through mssqldata.bind_dropdown and fills
    /// the status list by hand. The connection is not opened here, so each Fill opens and closes it
    /// itself. Each query has its own try, so the status list is still filled after a department
    /// query error.
    /// </summary>
    private void bind()
    {
        try
        {
            string sql = "select * from BMS_DepartmentInfo "; SqlDataAdapter sda1 = new SqlDataAdapter(sql, mssqldata.con);
            DataTable dt1 = new DataTable();
            sda1.Fill(dt1);
            mssqldata.bind_dropdown(ddlBuMeng, dt1, "BMS_DepartmentInfoID", "BMS_DepartmentInfoName");
        }
        catch (SqlException)
        {
            ErrBox("");
        }
        //状况
        ddlZiChangZhuanKuang.Items.Clear();
        // The empty value means no status filter; 0, 1 and 2 are matched as text against
        // BFA_Status1 in bindbiao and in the export.
        ddlZiChangZhuanKuang.Items.Add(new ListItem("请选择", ""));
        ddlZiChangZhuanKuang.Items.Add(new ListItem("库房", "0"));
        ddlZiChangZhuanKuang.Items.Add(new ListItem("在用", "1"));
        ddlZiChangZhuanKuang.Items.Add(new ListItem("报废", "2"));
        try
        {
            string sql = "select * from BMS_StaffMainInfo "; SqlDataAdapter sda1 = new SqlDataAdapter(sql, mssqldata.con);
            DataTable dt1 = new DataTable();
            sda1.Fill(dt1);
            mssqldata.bind_dropdown(ddlShiYongRen, dt1, "BMS_StaffMainInfoID", "BMS_StaffCnName");
        }
        catch (SqlException)
        {
            ErrBox("");
        }
    }
    private void binddo()
    {
    }
    /// <summary>
    /// Builds and runs two queries with the same filters: one aggregate row for the footer totals,
    /// then the asset rows for Repeater1. The connection is opened up front so both Fills reuse it,
    /// since Fill leaves an already open connection open; finally closes it even when a query
    /// fails.
    /// </summary>
    private void bindbiao()
    {
        try
        {
            mssqldata.con.Open();
            // An aggregate with no GROUP BY always returns one row. When nothing matches, BS is 0
            // and the SUMs are NULL, which DBNull.ToString turns into empty strings, so the footer
            // shows 0 records and blank totals. where 1=1 lets every filter below be appended with
            // a leading and.
            string sql1 = "select count(BFA_FixedAssetsID) as BS,sum(BFA_ShuLiang) as SL,SUM(BFA_YuanZhi) as YZ,SUM(BFA_JingZhi) as JZ  from BFA_FixedAssets    as a left join BFA_TYPE2 as b on a.BFA_TYPE2ID=b.BFA_TYPE2ID where 1=1 ";
            // CommandText stays empty until every clause is appended; each typed value goes in as
            // a parameter, not into the SQL text.
            SqlCommand cmd2 = new SqlCommand("", mssqldata.con);
            if (ddlZiChangZhuanKuang.SelectedValue == "0")
            {
                sql1 = sql1 + "  and BFA_Status1='0'";
            }
            if (ddlZiChangZhuanKuang.SelectedValue == "1")
            {
                sql1 = sql1 + " and BFA_Status1='1'";
            }
            if (ddlZiChangZhuanKuang.SelectedValue == "2")
            {
                sql1 = sql1 + "  and BFA_Status1='2'";
            }
            if (ddlShiYongRen.SelectedValue != "")
            {
                sql1 = sql1 + " and a.BFA_UsedByID=@UsedByID";
                cmd2.Parameters.AddWithValue("@UsedByID", ddlShiYongRen.SelectedValue);
            }
            if (ddlBuMeng.SelectedValue != "")
            {
                sql1 = sql1 + " and BFA_ShiYongPuMengID=@PuMengID";
                cmd2.Parameters.AddWithValue("@PuMengID", ddlBuMeng.SelectedValue);
            }
            // The date range applies only when both boxes are filled. Appending 23:59:59 to the
            // end date, so an end text D becomes D 23:59:59, keeps rows created during that last
            // day below the bound; the start text is passed as entered and compared with a strict
            // greater-than.
            if (txtEndTime.Text != "" && txtStartTime.Text != "")
            {
                sql1 = sql1 + "  and BFA_Created> @StartTime and  BFA_Created < @EndTime";
                cmd2.Parameters.AddWithValue("@StartTime", txtStartTime.Text);
                cmd2.Parameters.AddWithValue("@EndTime", temda.todate(txtEndTime.Text + " 23:59:59"));
            }
            if (txtZiChangName.Text != "")
            {
                // The '%' + @ZiChangName + '%' pattern is joined inside SQL Server, so the typed
                // text matches anywhere in the name while staying a parameter; the three like
                // filters below work the same way.
                sql1 = sql1 + " and a.BFA_FixedAssetsName like '%' + @ZiChangName + '%'";
                cmd2.Parameters.AddWithValue("@ZiChangName", txtZiChangName.Text);
            }
            if (txtGuiGe.Text != "")
            {
                sql1 = sql1 + "  and BFA_GuiGeXingHao like '%' + @GuiGe + '%'";
                cmd2.Parameters.AddWithValue("@GuiGe", txtGuiGe.Text);
            }
            if (txtZiChangNo.Text != "")
            {
                sql1 = sql1 + "  and BFA_FixedAssetsNo like '%' + @ZiChangNo + '%'";
                cmd2.Parameters.AddWithValue("@ZiChangNo", txtZiChangNo.Text);
            }
            if (txtCaiWuNo.Text != "")
            {
                sql1 = sql1 + "  and BFA_ChaiWuBianHao like '%' + @CaiWuNo + '%'";
                cmd2.Parameters.AddWithValue("@CaiWuNo", txtCaiWuNo.Text);
            }
            cmd2.CommandText = sql1;
            SqlDataAdapter sda2 = new SqlDataAdapter(cmd2);
            DataTable dt2 = new DataTable();
            sda2.Fill(dt2);
            if (dt2.Rows.Count > 0)
            {
                // Rows[0] is the single aggregate row; these strings are what the page footer
                // prints.
                totalbishu = dt2.Rows[0]["BS"].ToString();
                totalshuliang = dt2.Rows[0]["SL"].ToString();
                totalyuan = dt2.Rows[0]["YZ"].ToString();
                totaljing = dt2.Rows[0]["JZ"].ToString();
            }
            // Same filters as the totals query, applied to the listed columns; a filter changed
            // here must change there too, or the footer stops matching the list.
            string sql = "select a.BFA_FixedAssetsNo,BFA_FixedAssetsName,BFA_GuiGeXingHao,BFA_ChaiWuBianHao,BFA_ShuLiang,BFA_YuanZhi,BFA_JingZhi,a.BFA_Created,BFA_ShiYongPuMeng,BFA_ShiYongRen,BFA_ShiYongQingKuang,a.BFA_FixedAssetsID from BFA_FixedAssets as a left join BFA_TYPE2 as b on a.BFA_TYPE2ID=b.BFA_TYPE2ID where 1=1 ";
            SqlCommand cmd1 = new SqlCommand("", mssqldata.con);
            if (ddlZiChangZhuanKuang.SelectedValue == "0")
            {
                sql = sql + "  and BFA_Status1='0'";
            }
            if (ddlZiChangZhuanKuang.SelectedValue == "1")
            {
                sql = sql + " and BFA_Status1='1'";
            }
            if (ddlZiChangZhuanKuang.SelectedValue == "2")
            {
                sql = sql + "  and BFA_Status1='2'";
            }
            if (ddlShiYongRen.SelectedValue != "")
            {
                sql = sql + " and a.BFA_UsedByID=@UsedByID";
                cmd1.Parameters.AddWithValue("@UsedByID", ddlShiYongRen.SelectedValue);
            }
            if (ddlBuMeng.SelectedValue != "")
            {
                sql = sql + " and a.BFA_ShiYongPuMengID=@PuMengID";
                cmd1.Parameters.AddWithValue("@PuMengID", ddlBuMeng.SelectedValue);
            }
            if (txtEndTime.Text != "" && txtStartTime.Text != "")
            {
                sql = sql + "  and BFA_Created> @StartTime and BFA_Created < @EndTime";
                cmd1.Parameters.AddWithValue("@StartTime", txtStartTime.Text);
                cmd1.Parameters.AddWithValue("@EndTime", temda.todate(txtEndTime.Text + " 23:59:59"));
            }
            if (txtZiChangName.Text != "")
            {
                sql = sql + " and a.BFA_FixedAssetsName like '%' + @ZiChangName + '%'";
                cmd1.Parameters.AddWithValue("@ZiChangName", txtZiChangName.Text);
            }
            if (txtGuiGe.Text != "")
            {
                sql = sql + "  and BFA_GuiGeXingHao like '%' + @GuiGe + '%'";
                cmd1.Parameters.AddWithValue("@GuiGe", txtGuiGe.Text);
            }
            if (txtZiChangNo.Text != "")
            {
                sql = sql + "  and BFA_FixedAssetsNo like '%' + @ZiChangNo + '%'";
                cmd1.Parameters.AddWithValue("@ZiChangNo", txtZiChangNo.Text);
            }
            if (txtCaiWuNo.Text != "")
            {
                sql = sql + "  and BFA_ChaiWuBianHao like '%' + @CaiWuNo + '%'";
                cmd1.Parameters.AddWithValue("@CaiWuNo", txtCaiWuNo.Text);
            }
            cmd1.CommandText = sql;
            SqlDataAdapter sda1 = new SqlDataAdapter(cmd1);
            DataTable dt1 = new DataTable();
            sda1.Fill(dt1);
            Repeater1.DataSource = dt1;
            Repeater1.DataBind();
            mssqldata.con.Close();
        }
        catch (SqlException)
        {
           ErrBox("");
        }
        finally
        {
            mssqldata.con.Close();
        }
    }
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {

    }
    /// <summary>
    /// Reruns both queries with the filters now in the controls; the dropdown items themselves are
    /// not reloaded.
    /// </summary>
    protected void btnSelect_Click(object sender, EventArgs e)
    {
        bindbiao();
    }
    /// <summary>
    /// Exports the filtered assets: a headers-only query gives the translated column layout, the
    /// filtered rows are copied into it, and the table is written to the response as tab-separated
    /// text with an .xls file name.
    /// </summary>
    protected void btnDaoChu_Click(object sender, EventArgs e)
    {
        try
        {
            //zichan
            // "top 0" returns no rows, only the column layout, so the export table gets its
            // translated column names as headers.
            string strSQL2 = "select top 0 BFA_FixedAssetsNo as 编号,BFA_FixedAssetsName as 资产名称,	BFA_GuiGeXingHao as 规格型号,	BFA_ChaiWuBianHao as 财务编号,ISNULL(BFA_ShuLiang,0) as 数量,ISNULL(BFA_YuanZhi,0) as 原值,	ISNULL(BFA_JingZhi,0) as 净值	,BFA_ShiYongQiXian as 使用期限,	BFA_Created as 添加时间,BMS_DepartmentInfoName as 使用职父部门	,BFA_ShiYongPuMeng as 使用瀑布,BFA_ShiYongRen as 使用人,	BFA_ShiYongQingKuang as 使用情况,BFA_FixedAssetsState as 资产级别,BFA_UsedDate as 投运日期,	BFA_GuaSunYunXing as 挂损情况,BFA_AccessoryState as 附件情况,BFA_Remark as 备注,BFA_Fileshow as 文件说明,BFA_MangBanHao as 盲板号,	BFA_LuoGanHao as 螺杆号,	BFA_Color as 颜色 from BFA_FixedAssets as a left join BFA_TYPE2 as b on a.BFA_TYPE2ID=b.BFA_TYPE2ID left join BMS_DepartmentInfo as c on a.BFA_ShiYongPuMengID=c.BMS_DepartmentInfoID ";
            DataSet export = new DataSet();
            SqlDataAdapter da2 = new SqlDataAdapter(strSQL2, mssqldata.con);
            // This Fill runs before Open, so it opens and closes the connection itself; the table
            // is named ku and read back by that name below.
            da2.Fill(export, "ku");
            //不循环类别
            mssqldata.con.Open();
            // Filters match those in bindbiao; the extra department join supplies the department
            // name column.
            string sql1 = "select BFA_FixedAssetsNo,BFA_FixedAssetsName,BFA_GuiGeXingHao,BFA_ChaiWuBianHao,BFA_ShuLiang,BFA_YuanZhi,BFA_JingZhi,BFA_ShiYongQiXian,BFA_Created,BMS_DepartmentInfoName,BFA_ShiYongPuMeng,BFA_ShiYongRen,BFA_ShiYongQingKuang,BFA_FixedAssetsState,BFA_UsedDate,BFA_GuaSunYunXing,BFA_AccessoryState,BFA_Remark,BFA_Fileshow,BFA_MangBanHao,BFA_LuoGanHao,BFA_Color from BFA_FixedAssets as a left join BFA_TYPE2 as b on a.BFA_TYPE2ID=b.BFA_TYPE2ID left join BMS_DepartmentInfo as c on a.BFA_ShiYongPuMengID=c.BMS_DepartmentInfoID where 1=1 ";
            SqlCommand cmd1 = new SqlCommand("", mssqldata.con);
            if (ddlZiChangZhuanKuang.SelectedValue == "0")
            {
                sql1 = sql1 + "  and BFA_Status1='0'";
            }
            if (ddlZiChangZhuanKuang.SelectedValue == "1")
            {
                sql1 = sql1 + " and BFA_Status1='1'";
            }
            if (ddlZiChangZhuanKuang.SelectedValue == "2")
            {
                sql1 = sql1 + "  and BFA_Status1='2'";
            }
            if (ddlShiYongRen.SelectedValue != "")
            {
                sql1 = sql1 + " and a.BFA_UsedByID=@UsedByID";
                cmd1.Parameters.AddWithValue("@UsedByID", ddlShiYongRen.SelectedValue);
            }
            if (ddlBuMeng.SelectedValue != "")
            {
                sql1 = sql1 + " and BFA_ShiYongPuMengID=@PuMengID";
                cmd1.Parameters.AddWithValue("@PuMengID", ddlBuMeng.SelectedValue);
            }
            if (txtEndTime.Text != "" && txtStartTime.Text != "")
            {
                sql1 = sql1 + "  and BFA_Created> @StartTime and  BFA_Created < @EndTime";
                cmd1.Parameters.AddWithValue("@StartTime", txtStartTime.Text);
                cmd1.Parameters.AddWithValue("@EndTime", temda.todate(txtEndTime.Text + " 23:59:59"));
            }
            if (txtZiChangName.Text != "")
            {
                sql1 = sql1 + " and a.BFA_FixedAssetsName like '%' + @ZiChangName + '%'";
                cmd1.Parameters.AddWithValue("@ZiChangName", txtZiChangName.Text);
            }
            if (txtGuiGe.Text != "")
            {
                sql1 = sql1 + "  and BFA_GuiGeXingHao like '%' + @GuiGe + '%'";
                cmd1.Parameters.AddWithValue("@GuiGe", txtGuiGe.Text);
            }
            if (txtZiChangNo.Text != "")
            {
                sql1 = sql1 + "  and BFA_FixedAssetsNo like '%' + @ZiChangNo + '%'";
                cmd1.Parameters.AddWithValue("@ZiChangNo", txtZiChangNo.Text);
            }
            if (txtCaiWuNo.Text != "")
            {
                sql1 = sql1 + "  and BFA_ChaiWuBianHao like '%' + @CaiWuNo + '%'";
                cmd1.Parameters.AddWithValue("@CaiWuNo", txtCaiWuNo.Text);
            }
            cmd1.CommandText = sql1;
            SqlDataAdapter sda1 = new SqlDataAdapter(cmd1);
            DataTable dt1 = new DataTable();
            sda1.Fill(dt1);
            // Text is copied as a string; numbers and dates are copied as they are, so that a NULL
            // fits the typed columns of the headers query and is written as an empty cell.
            if (dt1.Rows.Count > 0)
            {
                for (int jj = 0; jj < dt1.Rows.Count; jj++)
                {
                    DataRow row = export.Tables["ku"].NewRow();
                    row["编号"] = dt1.Rows[jj]["BFA_FixedAssetsNo"].ToString();
                    row["资产名称"] = dt1.Rows[jj]["BFA_FixedAssetsName"].ToString();
                    row["规格型号"] = dt1.Rows[jj]["BFA_GuiGeXingHao"].ToString();
                    row["财务编号"] = dt1.Rows[jj]["BFA_ChaiWuBianHao"].ToString();
                    row["数量"] = dt1.Rows[jj]["BFA_ShuLiang"];
                    row["原值"] = dt1.Rows[jj]["BFA_YuanZhi"];
                    row["净值"] = dt1.Rows[jj]["BFA_JingZhi"];
                    row["使用期限"] = dt1.Rows[jj]["BFA_ShiYongQiXian"];
                    row["添加时间"] = dt1.Rows[jj]["BFA_Created"];
                    row["使用职父部门"] = dt1.Rows[jj]["BMS_DepartmentInfoName"].ToString();
                    row["使用瀑布"] = dt1.Rows[jj]["BFA_ShiYongPuMeng"].ToString();
                    row["使用人"] = dt1.Rows[jj]["BFA_ShiYongRen"].ToString();
                    row["使用情况"] = dt1.Rows[jj]["BFA_ShiYongQingKuang"].ToString();
                    row["资产级别"] = dt1.Rows[jj]["BFA_FixedAssetsState"].ToString();
                    row["投运日期"] = dt1.Rows[jj]["BFA_UsedDate"];
                    row["挂损情况"] = dt1.Rows[jj]["BFA_GuaSunYunXing"].ToString();
                    row["附件情况"] = dt1.Rows[jj]["BFA_AccessoryState"].ToString();
                    row["备注"] = dt1.Rows[jj]["BFA_Remark"].ToString();
                    row["文件说明"] = dt1.Rows[jj]["BFA_Fileshow"].ToString();
                    row["盲板号"] = dt1.Rows[jj]["BFA_MangBanHao"].ToString();
                    row["螺杆号"] = dt1.Rows[jj]["BFA_LuoGanHao"].ToString();
                    row["颜色"] = dt1.Rows[jj]["BFA_Color"].ToString();
                    export.Tables["ku"].Rows.Add(row);
                }
            }
          
           
            mssqldata.con.Close();
            //导出
            string filename = "资产统计-" + DateTime.Now.ToString();
            try
            {
                // Clearing and buffering first keeps any page markup already produced out of the
                // download; the headers that follow make the browser save the body as a
                // spreadsheet attachment.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Buffer = true;
                HttpContext.Current.Response.Charset = "UTF-8";
                HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(filename, System.Text.Encoding.UTF8) + ".xls");
                HttpContext.Current.Response.ContentEncoding = System.Text.Encoding.GetEncoding("UTF-8");
                HttpContext.Current.Response.ContentType = "application/ms-excel;charset=UTF-8";
                
                string colHeaders = string.Empty;
                string ls_item = string.Empty;
                //创建一个表对象
                DataTable dt = export.Tables["ku"];
                //获取列名
                foreach (DataColumn c_item in dt.Columns)
                {
                    // Caption defaults to the column name, so the header line holds the Chinese
                    // aliases from the top 0 query.
                    colHeaders += c_item.Caption + "\t";
                }
                //换行
                colHeaders += "\n";
                foreach (DataRow dr in dt.Rows)
                {
                    //获取一个表格的数据
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // DBNull prints as an empty cell, and numbers and dates use the server
                        // culture's default format. Line breaks inside a value become spaces so
                        // each record stays on one line.
                        ls_item = dr[i].ToString() + "\t";
                        ls_item = ls_item.Replace("\r\n", " ").Replace("\n", " ");
                        colHeaders = colHeaders + ls_item;
                    }
                    colHeaders = colHeaders + "\n";
                }
                // The whole file is built as one string before writing; Response.End then stops
                // the page so no markup follows the data.
                Response.Write(colHeaders);
                Response.Flush();
                Response.End();
            }
            catch (Exception)
            {
            }
        }
        catch (SqlException)
        {
            ErrBox("");
        }
        finally
        {
            mssqldata.con.Close();
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            // Goes to the add form; Response.Redirect ends the current request.
            Response.Redirect("FixedAdd.aspx");
        }
        catch (SqlException)
        {
            ErrBox("");
        }
    }
}
