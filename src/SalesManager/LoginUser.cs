using System.Collections.Generic;
using System.Web;

/// <summary>
/// 登陆用户
/// </summary>
namespace SalesManager
{
    /// <summary>
    /// Plain holder of the signed-in user; listAuth stays null until assigned, so check it before
    /// lookups.
    /// </summary>
    public class LoginUser
    {
        public int uid
        {
            get;
            set;
        }
        /// <summary>
        /// 0 运营除外
        /// </summary>
        public int area_id { get; set; }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 权限列表
        /// </summary>
        public List<string> listAuth { get; set; }
    }
}
