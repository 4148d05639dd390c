/*
 * Stores and lists asset change records. Each Add inserts one row holding the asset's fields
 * beside its new department, user and location. GetListSimple returns the rows that match a
 * condition appended to the SQL as written.
 */
using System.Data;
using Library.Model;

namespace Library.BLL
{
    /// <summary>
    /// 资产变更记录 (B_FixedAssetsHistory)
    /// </summary>
    public class B_FixedAssetsHistoryBus
    {
        public DataSet GetListSimple(string strWhere)
        {
            return DbHelper.GetList("B_FixedAssetsHistory", strWhere);
        }

        public void Add(B_FixedAssetsHistoryModel model)
        {
            // Every model property becomes a parameter, so each @ name here must match a property
            // of B_FixedAssetsHistoryModel.
            DbHelper.Execute("insert into B_FixedAssetsHistory (BFAH_FixedAssetsNo,BFAH_FixedAssetsName,BFAH_GuiGeXingHao,BFAH_ChaiWuBianHao,BFAH_FixedAssetsType,BFAH_ShuLiang,BFAH_YuanZhi,BFAH_JingZhi,BFAH_ShiYongNianXian,BFAH_GouJianRiQi,BFAH_ShiYongPuMeng,BFAH_ShiYongRen,BFAH_ShiYongQingKuang,BFAH_CunFanWeiZhi,BFAH_ShuoMing,BFAH_Created,BFAH_CreatedBy,BFAH_TimeZhuanYi,BFAH_WhyZhuanYi,BFAH_XinShiYongPuMeng,BFAH_XinShiYongRen,BFAH_XinWeiZhi)"
                + " values (@BFAH_FixedAssetsNo,@BFAH_FixedAssetsName,@BFAH_GuiGeXingHao,@BFAH_ChaiWuBianHao,@BFAH_FixedAssetsType,@BFAH_ShuLiang,@BFAH_YuanZhi,@BFAH_JingZhi,@BFAH_ShiYongNianXian,@BFAH_GouJianRiQi,@BFAH_ShiYongPuMeng,@BFAH_ShiYongRen,@BFAH_ShiYongQingKuang,@BFAH_CunFanWeiZhi,@BFAH_ShuoMing,@BFAH_Created,@BFAH_CreatedBy,@BFAH_TimeZhuanYi,@BFAH_WhyZhuanYi,@BFAH_XinShiYongPuMeng,@BFAH_XinShiYongRen,@BFAH_XinWeiZhi)", model);
        }
    }
}
