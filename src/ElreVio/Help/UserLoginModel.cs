/*
 * A logged-in user with that user's permission names; AuthFilter treats a session "LoginUser" of
 * this type as logged in.
 */
using System.Collections.Generic;

namespace ElreVio.Help
{
    /// <summary>
    /// 登录用户及其权限
    /// </summary>
    public class UserLoginModel
    {
        public SalesManager.DAL.LoginUser loginUser { get; set; }

        /// <summary>
        /// 权限名称列表
        /// </summary>
        public List<string> loginPerm { get; set; }
    }
}
