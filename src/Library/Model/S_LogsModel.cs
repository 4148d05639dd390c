/*
 * One log entry; its five properties are bound by name to the five columns of S_Logs in
 * S_LogsBus.Add.
 */
using System;

namespace Library.Model
{
    /// <summary>
    /// 操作日志 (S_Logs)
    /// </summary>
    [Serializable]
    public class S_LogsModel
    {
        public string SL_UserID { get; set; }
        public string SL_Description { get; set; }
        public string SL_IP { get; set; }
        public string SL_Page { get; set; }
        public DateTime SL_CreateTime { get; set; }
    }
}
