/*
 * Reads and writes rows of the fixed-asset table through DbHelper, which binds each public
 * property of the passed object as an @-parameter of the same name. Add and Update send the whole
 * model, so every @ name in their SQL needs a model property of that name. GetModel maps a row
 * back with ToModel. GetGDZCNumber proposes the next asset number, and Exists counts the rows that
 * already hold a given number. GetList and the other list methods append their condition to the
 * SQL as written.
 */
using System;
using System.Data;
using Library.Model;

namespace Library.BLL
{
    /// <summary>
    /// 固定资产 (B_FixedAssets)
    /// </summary>
    public class B_FixedAssetsBus
    {
        public DataSet GetList(string strWhere)
        {
            return DbHelper.GetList("B_FixedAssets", strWhere);
        }

        /// <summary>
        /// 下一个资产编号: one more than the largest number in the table.
        /// </summary>
        public int GetGDZCNumber()
        {
            // Casting to unsigned makes text numbers compare as integers, so "10" ranks above "9".
            // On an empty table ifnull gives 0, so the first number is 1. Example: stored numbers
            // "7" and "12" give 13.
            return Convert.ToInt32(DbHelper.Scalar("select ifnull(max(cast(BFA_FixedAssetsNo as unsigned)),0)+1 from B_FixedAssets"));
        }

        public bool Exists(string BFA_FixedAssetsNo)
        {
            return Convert.ToInt32(DbHelper.Scalar("select count(1) from B_FixedAssets where BFA_FixedAssetsNo=@BFA_FixedAssetsNo", new { BFA_FixedAssetsNo })) > 0;
        }

        public B_FixedAssetsModel GetModel(int BFA_FixedAssetsID)
        {
            DataTable dt = DbHelper.Query("select * from B_FixedAssets where BFA_FixedAssetsID=@BFA_FixedAssetsID", new { BFA_FixedAssetsID }).Tables[0];
            // No match gives null rather than an exception, and only the first row is mapped.
            return dt.Rows.Count > 0 ? DbHelper.ToModel<B_FixedAssetsModel>(dt.Rows[0]) : null;
        }

        public void Add(B_FixedAssetsModel model)
        {
            DbHelper.Execute("insert into B_FixedAssets (BFA_FixedAssetsNo,BFA_FixedAssetsName,BFA_GuiGeXingHao,BFA_ChaiWuBianHao,BFA_FixedAssetsType,BFA_ShuLiang,BFA_YuanZhi,BFA_JingZhi,BFA_ShiYongNianXian,BFA_GouJianRiQi,BFA_ShiYongPuMeng,BFA_ShiYongRen,BFA_ShiYongQingKuang,BFA_CunFanWeiZhi,BFA_ShuoMing,BFA_Created,BFA_CreatedBy,BFA_Modified,BFA_ModifiedBy)"
                + " values (@BFA_FixedAssetsNo,@BFA_FixedAssetsName,@BFA_GuiGeXingHao,@BFA_ChaiWuBianHao,@BFA_FixedAssetsType,@BFA_ShuLiang,@BFA_YuanZhi,@BFA_JingZhi,@BFA_ShiYongNianXian,@BFA_GouJianRiQi,@BFA_ShiYongPuMeng,@BFA_ShiYongRen,@BFA_ShiYongQingKuang,@BFA_CunFanWeiZhi,@BFA_ShuoMing,@BFA_Created,@BFA_CreatedBy,@BFA_Modified,@BFA_ModifiedBy)", model);
        }

        public void Update(B_FixedAssetsModel model)
        {
            // This also rewrites the creation fields, so the model must carry their stored values.
            // The row is matched by BFA_FixedAssetsID.
            DbHelper.Execute("update B_FixedAssets set BFA_FixedAssetsNo=@BFA_FixedAssetsNo,BFA_FixedAssetsName=@BFA_FixedAssetsName,BFA_GuiGeXingHao=@BFA_GuiGeXingHao,BFA_ChaiWuBianHao=@BFA_ChaiWuBianHao,BFA_FixedAssetsType=@BFA_FixedAssetsType,BFA_ShuLiang=@BFA_ShuLiang,BFA_YuanZhi=@BFA_YuanZhi,BFA_JingZhi=@BFA_JingZhi,BFA_ShiYongNianXian=@BFA_ShiYongNianXian,BFA_GouJianRiQi=@BFA_GouJianRiQi,"
                + "BFA_ShiYongPuMeng=@BFA_ShiYongPuMeng,BFA_ShiYongRen=@BFA_ShiYongRen,BFA_ShiYongQingKuang=@BFA_ShiYongQingKuang,BFA_CunFanWeiZhi=@BFA_CunFanWeiZhi,BFA_ShuoMing=@BFA_ShuoMing,BFA_Created=@BFA_Created,BFA_CreatedBy=@BFA_CreatedBy,BFA_Modified=@BFA_Modified,BFA_ModifiedBy=@BFA_ModifiedBy where BFA_FixedAssetsID=@BFA_FixedAssetsID", model);
        }

        public void Delete(int BFA_FixedAssetsID)
        {
            DbHelper.Execute("delete from B_FixedAssets where BFA_FixedAssetsID=@BFA_FixedAssetsID", new { BFA_FixedAssetsID });
        }
    }
}
