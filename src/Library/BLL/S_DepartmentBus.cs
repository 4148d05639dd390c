/*
 * Lists the department rows that match a condition appended to the SQL as written.
 */
using System.Data;

namespace Library.BLL
{
    /// <summary>
    /// 部门 (S_Department)
    /// </summary>
    public class S_DepartmentBus
    {
        public DataSet GetList(string strWhere)
        {
            return DbHelper.GetList("S_Department", strWhere);
        }
    }
}
