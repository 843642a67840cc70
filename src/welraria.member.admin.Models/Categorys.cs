/*
 * A category with a string id and a string name. Both are plain get/set properties that start
 * null.
 */
namespace welraria.member.admin.Models
{
    /// <summary>
    /// 分类
    /// </summary>
    public class Categorys
    {

        /// <summary>
        /// The id is stored as text, so numeric-looking ids compare and sort as strings.
        /// </summary>
        private string _id;
        private string _name;
        /// <summary>
        /// id
        /// </summary>
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

    }
}
