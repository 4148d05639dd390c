/*
 * Holds the static database connection and two helpers: a quantity formatter and a dropdown filler
 * used by the asset pages.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

public    class mssqldata
{
   public mssqldata() { }
    /// <summary>
    /// Built once per app domain from the connection string read out of PostConfig/mssqlConfig.xml;
    /// every caller shares this one object.
    /// </summary>
    public static SqlConnection con = new SqlConnection(ConfigOperate.ConfigOperateNormalReadString(AppDomain.CurrentDomain.BaseDirectory + "PostConfig/mssqlConfig.xml", "Config", "ConnectionString"));
 
    /// <summary>
    /// Splits shu into thousands, hundreds and the remainder; for example, shu 2345 with dw empty
    /// gives 2M3C45EA, and 1200 gives 1M2C. Zero or negative shu gives an empty string.
    /// </summary>
    public static string valuenewstring(string dw, int shu)
    {
        string text = "";
        int rest, hundreds, thousands = 0;
        if (dw == "")
        {
            dw = "EA";
        }
        thousands = shu / 1000;
        hundreds = (shu - thousands * 1000) / 100;
        rest = shu - thousands * 1000 - hundreds * 100;
        if (rest == 0 && hundreds == 0 && thousands == 0)
        { }
        else if (shu > 0)
        {
            if (thousands > 0)
            {
                text += thousands + "M";
            }
            if (hundreds > 0)
            {
                text += hundreds + "C";
            }
            if (rest > 0)
            {
                text += rest + dw;
            }
        }
        return text;
    }
    /// <summary>
    /// Fills list with one row per row of table, using column valueField as the value and column
    /// textField as the text.
    /// </summary>
    public static void bind_dropdown(DropDownList list, DataTable table, string valueField, string textField)
    {

        try
        {
            list.Items.Clear();
            // The blank first item makes SelectedValue empty by default, which the search code
            // reads as no filter.
            list.Items.Add(new ListItem("", ""));
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Items.Add(new ListItem(table.Rows[i][textField].ToString(), table.Rows[i][valueField].ToString()));
                }
            }
            list.DataBind();
        }
        catch (SqlException)
        {
        }
    }
}
