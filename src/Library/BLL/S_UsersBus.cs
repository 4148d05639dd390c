using System;
using System.Data;
using System.Web;

namespace Library.BLL
{
    /// <summary>
    /// 用户 (S_Users) and the page codes each user holds (S_UserPermission).
    /// </summary>
    public class S_UsersBus
    {
        public DataSet GetAllList()
        {
            return DbHelper.GetList("S_Users", "");
        }

        /// <summary>
        /// True when the signed-in user holds the page code.
        /// </summary>
        public bool CheckPagePermission(string SUP_PageCode)
        {
            string SUP_UserID = HttpContext.Current.User.Identity.Name;
            return Convert.ToInt32(DbHelper.Scalar("select count(1) from S_UserPermission where SUP_UserID=@SUP_UserID and SUP_PageCode=@SUP_PageCode", new { SUP_UserID, SUP_PageCode })) > 0;
        }
    }
}
