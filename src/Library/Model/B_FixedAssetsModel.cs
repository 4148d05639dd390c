/*
 * Holds one fixed-asset row. Property names equal column names, because ToModel fills each
 * property from the column of the same name and DbHelper binds each property as @ plus its name.
 */
using System;

namespace Library.Model
{
    /// <summary>
    /// 固定资产 (B_FixedAssets)
    /// </summary>
    [Serializable]
    public class B_FixedAssetsModel
    {
        /// <summary>
        /// Identity key that Update, Delete and GetModel match on. Add's insert SQL does not use
        /// it.
        /// </summary>
        public int BFA_FixedAssetsID { get; set; }
        public string BFA_FixedAssetsNo { get; set; }//资产编号
        public string BFA_FixedAssetsName { get; set; }//名称
        public string BFA_GuiGeXingHao { get; set; }//规格型号
        public string BFA_ChaiWuBianHao { get; set; }//财务编号
        public string BFA_FixedAssetsType { get; set; }//资产类别
        /// <summary>
        /// ToModel sets a property only when its column is not null, so a null quantity or value
        /// stays 0 here.
        /// </summary>
        public int BFA_ShuLiang { get; set; }//数量
        public decimal BFA_YuanZhi { get; set; }//原值
        public decimal BFA_JingZhi { get; set; }//净值
        public int BFA_ShiYongNianXian { get; set; }//使用年限
        public DateTime BFA_GouJianRiQi { get; set; }//购建日期
        public string BFA_ShiYongPuMeng { get; set; }//使用部门
        public string BFA_ShiYongRen { get; set; }//使用人
        public string BFA_ShiYongQingKuang { get; set; }//资产状况
        public string BFA_CunFanWeiZhi { get; set; }//存放位置
        public string BFA_ShuoMing { get; set; }//说明
        public DateTime BFA_Created { get; set; }
        public string BFA_CreatedBy { get; set; }
        public DateTime BFA_Modified { get; set; }
        public string BFA_ModifiedBy { get; set; }
    }
}
