/*
 * Records one operation-log row per Add, taking the user, description, client address, page and
 * time from the model.
 */
using Library.Model;

namespace Library.BLL
{
    /// <summary>
    /// 操作日志 (S_Logs)
    /// </summary>
    public class S_LogsBus
    {
        public void Add(S_LogsModel model)
        {
            DbHelper.Execute("insert into S_Logs (SL_UserID,SL_Description,SL_IP,SL_Page,SL_CreateTime) values (@SL_UserID,@SL_Description,@SL_IP,@SL_Page,@SL_CreateTime)", model);
        }
    }
}
