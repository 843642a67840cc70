/*
 * Carries one page of MallScores for a view, together with a page total, the current page and a
 * CType string; both page fields start at 0, and the score list stays null until set.
 */
using System.Collections.Generic;
using ElreVio.EvaluateService;

namespace welraria.evaluate.admin.Models.EvaluateModel
{
    public class ScoreShowModel
    {
        /// <summary>
        /// Created empty, so a view can enumerate it before any page numbers are added.
        /// </summary>
        public List<int> ZebraPageNumber = new List<int>();//页码集合 
        private List<MallScores> _listScores;
        public List<MallScores> listScores
        {
            get { return _listScores; }
            set { _listScores = value; }
        }
        private int _PageNumber = 0;

        public int PageNumber
        {
            get { return _PageNumber; }
            set { _PageNumber = value; }
        }
        private int _CurrentPage = 0;

        public int CurrentPage
        {
            get { return _CurrentPage; }
            set { _CurrentPage = value; }
        }
        private string _CType;

        public string CType
        {
            get { return _CType; }
            set { _CType = value; }
        }

    }
}
