/*
 * Carries one change record between the pages and the database. DbHelper binds each property as
 * the parameter of the same name, so renaming a property breaks the insert in
 * B_FixedAssetsHistoryBus.
 */
using System;

namespace Library.Model
{
    /// <summary>
    /// 资产变更记录 (B_FixedAssetsHistory): the asset as it was, beside its new department, user and place.
    /// </summary>
    [Serializable]
    public class B_FixedAssetsHistoryModel
    {
        /// <summary>
        /// The BFAH_ fields up to BFAH_CreatedBy copy the asset's state before the change; the last
        /// five describe the change itself.
        /// </summary>
        public string BFAH_FixedAssetsNo { get; set; }
        public string BFAH_FixedAssetsName { get; set; }
        public string BFAH_GuiGeXingHao { get; set; }
        public string BFAH_ChaiWuBianHao { get; set; }
        public string BFAH_FixedAssetsType { get; set; }
        public int BFAH_ShuLiang { get; set; }
        public decimal BFAH_YuanZhi { get; set; }
        public decimal BFAH_JingZhi { get; set; }
        public int BFAH_ShiYongNianXian { get; set; }
        public DateTime BFAH_GouJianRiQi { get; set; }
        public string BFAH_ShiYongPuMeng { get; set; }
        public string BFAH_ShiYongRen { get; set; }
        public string BFAH_ShiYongQingKuang { get; set; }
        public string BFAH_CunFanWeiZhi { get; set; }
        public string BFAH_ShuoMing { get; set; }
        public DateTime BFAH_Created { get; set; }
        public string BFAH_CreatedBy { get; set; }
        /// <summary>
        /// A DateTime is never null, so an unset one is bound as DateTime.MinValue, not as DBNull.
        /// </summary>
        public DateTime BFAH_TimeZhuanYi { get; set; }//变更时间
        public string BFAH_WhyZhuanYi { get; set; }//变更原因
        public string BFAH_XinShiYongPuMeng { get; set; }//新使用部门
        public string BFAH_XinShiYongRen { get; set; }//新使用人
        public string BFAH_XinWeiZhi { get; set; }//新存放位置
    }
}
