using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

public    class mssqldata
{
   public mssqldata() { }
    public static SqlConnection con = new SqlConnection(ConfigOperate.ConfigOperateNormalReadString(AppDomain.CurrentDomain.BaseDirectory + "PostConfig/mssqlConfig.xml", "Config", "ConnectionString"));
 
    /// <summary>
    /// Splits shu into thousands, hundreds and a remainder below 100, e.g. 2345 gives "2M3C45EA".
    /// Zero or a negative shu gives an empty string.
    /// </summary>
    public static string valuenewstring(string dw, int shu)
    {
        string warn = "";
        int one, two, three = 0;
        // An empty unit falls back to "EA".
        if (dw == "")
        {
            dw = "EA";
        }
        three = shu / 1000;
        two = (shu - three * 1000) / 100;
        one = shu - three * 1000 - two * 100;
        if (one == 0 && two == 0 && three == 0)
        { }
        else if (shu > 0)
        {
            if (three > 0)
            {
                warn += three + "M";
            }
            if (two > 0)
            {
                warn += two + "C";
            }
            if (one > 0)
            {
                warn += one + dw;
            }
        }
        return warn;
    }
    /// <summary>
    /// Fills a with one row per row of b, using column c as the value and column d as the text.
    /// </summary>
    public static void bind_dropdown(DropDownList a, DataTable b, string c, string d)
    {

        try
        {
            a.Items.Clear();
            // The blank first item has the value "", which callers read as "no filter".
            a.Items.Add(new ListItem("", ""));
            if (b.Rows.Count > 0)
            {
                for (int i = 0; i < b.Rows.Count; i++)
                {
                    a.Items.Add(new ListItem(b.Rows[i][d].ToString(), b.Rows[i][c].ToString()));
                }
            }
            a.DataBind();
        }
        catch (SqlException)
        {
        }
    }
}
