/*
 * Defines two data holders for views: MemberPointModel wraps a list of MemberPointItem that is
 * null until assigned, and MemberLevelItem pairs an int LevelCode with a LevelName and an int
 * LevelNum, which default to 0, null and 0.
 */
using SalesManager;
using System.Collections.Generic;
using System.Web;

namespace welraria.member.admin.Models
{
    public class MemberPointModel
    {
        private List<MemberPointItem> _listMemberPointItem;
        public List<MemberPointItem> listMemberPointItem
        {
            get { return _listMemberPointItem; }
            set { _listMemberPointItem = value; }
        }
    } 

    public class MemberLevelItem
    {
        private int _LevelCode;
        
        public int LevelCode
        {
            get { return _LevelCode; }
            set { _LevelCode = value; }
        }
        private string _LevelName;

        public string LevelName
        {
            get { return _LevelName; }
            set { _LevelName = value; }
        }
        private int _LevelNum;

        public int LevelNum
        {
            get { return _LevelNum; }
            set { _LevelNum = value; }
        }
    }
}
