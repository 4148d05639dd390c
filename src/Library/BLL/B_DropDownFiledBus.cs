using System.Data;

namespace Library.BLL
{
    /// <summary>
    /// 下拉选项 (B_DropDownFiled): BDD_DropFiledName names the list, BDD_DropFiledValue is the item.
    /// </summary>
    public class B_DropDownFiledBus
    {
        public DataSet GetList(string strWhere)
        {
            return DbHelper.GetList("B_DropDownFiled", strWhere);
        }
    }
}
