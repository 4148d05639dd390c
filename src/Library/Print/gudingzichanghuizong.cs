/*
 * Builds an asset export. It queries the matching assets with Chinese column aliases, joins their
 * values into tab-separated lines, and sends the text straight to the HTTP response as a
 * downloadable .xls, then ends the request.
 */
using System;
using System.Data;
using System.Text;
using System.Web;

namespace Library.Print
{
    /// <summary>
    /// 固定资产汇总导出
    /// </summary>
    public class gudingzichanghuizong
    {
        /// <summary>
        /// Writes the assets that match sqlwhere to the response as tab-separated text with an .xls
        /// name, one header line of column names, then ends the response.
        /// </summary>
        public void ExportDataSetToExcel(string sqlwhere)
        {
            // The aliases become the column captions of the header line. sqlwhere must be a
            // non-empty condition, since it follows "where" directly.
            DataTable dt = DbHelper.Query("select BFA_FixedAssetsNo as 编号,BFA_FixedAssetsName as 资产名称,BFA_GuiGeXingHao as 规格型号,BFA_ChaiWuBianHao as 财务编号,BFA_ShuLiang as 数量,BFA_YuanZhi as 原值,BFA_JingZhi as 净值,BFA_ShiYongNianXian as 使用期限,BFA_Created as 添加时间,"
                + "BFA_ShiYongPuMeng as 使用部门,BFA_ShiYongRen as 使用人,BFA_ShiYongQingKuang as 使用情况,BFA_FixedAssetsType as 资产类别,BFA_GouJianRiQi as 购建日期,BFA_CunFanWeiZhi as 存放位置,BFA_ShuoMing as 备注 from B_FixedAssets where " + sqlwhere).Tables[0];
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn c in dt.Columns)
            {
                sb.Append(c.Caption + "\t");
            }
            sb.Append("\n");
            foreach (DataRow dr in dt.Rows)
            {
                foreach (object item in dr.ItemArray)
                {
                    // Line breaks inside a value become spaces, so each asset stays on one line of
                    // the file.
                    sb.Append(item.ToString().Replace("\r\n", " ").Replace("\n", " ") + "\t");
                }
                sb.Append("\n");
            }
            HttpResponse Response = HttpContext.Current.Response;
            Response.Clear();
            Response.Buffer = true;
            Response.Charset = "UTF-8";
            // The file name is URL-encoded in UTF-8 so that the Chinese text and the current time
            // survive in the header.
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode("资产统计-" + DateTime.Now.ToString(), Encoding.UTF8) + ".xls");
            Response.ContentEncoding = Encoding.UTF8;
            Response.ContentType = "application/ms-excel;charset=UTF-8";
            Response.Write(sb.ToString());
            Response.Flush();
            // Ends the request at once, so nothing after this call runs.
            Response.End();
        }
    }
}
