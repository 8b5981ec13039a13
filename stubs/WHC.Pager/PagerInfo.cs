// Stand-in for the paging state of the third-party paging grid library (not served): page index (1-based,
// spelled as the program spells it), page size and record count; the grid redraws its pager bar on each change.
using System;

namespace WHC.Pager.Entity
{
    public class PagerInfo
    {
        private int currenetPageIndex = 1, pageSize = 20, recordCount;

        internal event EventHandler Changed;

        public int CurrenetPageIndex
        {
            get { return currenetPageIndex; }
            set { currenetPageIndex = Math.Max(1, value); Changed?.Invoke(this, EventArgs.Empty); }
        }

        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = Math.Max(1, value); Changed?.Invoke(this, EventArgs.Empty); }
        }

        public int RecordCount
        {
            get { return recordCount; }
            set { recordCount = Math.Max(0, value); Changed?.Invoke(this, EventArgs.Empty); }
        }

        internal int PageCount
        {
            get { return Math.Max(1, (recordCount + pageSize - 1) / pageSize); }
        }
    }
}
