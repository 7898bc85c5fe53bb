using System.Collections.Generic;

namespace SynoliaPostLib
{
    public class PageInfo
    {
        public int PageID { get; set; }
        public string PageUrl { get; set; }
        public string PageHtml { get; set; }
    }

    /// <summary>
    /// 按 PageID 排序的分页集合，同一地址只保留一页。
    /// </summary>
    public class OrderedPageSet
    {
        private readonly List<PageInfo> pages = new List<PageInfo>();

        public void Add(PageInfo info)
        {
            if (pages.Exists(p => p.PageUrl == info.PageUrl))
            {
                return;
            }
            int index = pages.FindIndex(p => p.PageID > info.PageID);
            pages.Insert(index < 0 ? pages.Count : index, info);
        }

        public int Count()
        {
            return pages.Count;
        }

        public PageInfo ItemAt(int i)
        {
            return pages[i];
        }

        public void RemoveAt(int i)
        {
            pages.RemoveAt(i);
        }
    }
}
