/*
 * Holds a Categorys list, a Reservers list and cid for passing between code, and each property
 * plainly reads or writes its private field.
 */
using System.Collections.Generic;
using System.Web;

namespace welraria.member.admin.Models
{
    public class CategoryModel
    {
        private List<Categorys> _cateList;

        public List<Categorys> cateList
        {
            get { return _cateList; }
            set { _cateList = value; }
        }

        private List<Reservers> _resList;

        public List<Reservers> resList
        {
            get { return _resList; }
            set { _resList = value; }
        }

        /// <summary>
        /// cid is kept as a string without parsing, so null or empty values pass through unchanged.
        /// </summary>
        private string _cid;

        public string cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
    }
}
