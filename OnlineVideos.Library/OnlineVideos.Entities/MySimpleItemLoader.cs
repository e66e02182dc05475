using System;
using System.Collections.Generic;
using System.Linq;

namespace OnlineVideos.Entities
{
    /// <summary>Pages a fixed list of shows into MySimpleItems, the list the grid adapters bind to, one slice per LoadMoreItems.</summary>
    public class MySimpleItemLoader
    {
        private readonly List<ShowList> _items;

        public List<ShowList> MySimpleItems { get; private set; }
        public bool CanLoadMoreItems { get; private set; }
        public bool IsBusy { get; set; }

        public MySimpleItemLoader(List<ShowList> items)
        {
            _items = items;
            MySimpleItems = new List<ShowList>();
        }

        /// <summary>Appends the next itemsPerPage shows; CanLoadMoreItems stays true while shows are left.</summary>
        public void LoadMoreItems(int itemsPerPage)
        {
            IsBusy = true;
            MySimpleItems.AddRange(_items.Skip(MySimpleItems.Count).Take(itemsPerPage));
            CanLoadMoreItems = MySimpleItems.Count < _items.Count;
            IsBusy = false;
        }
    }
}
