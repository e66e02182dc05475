using System;
using System.Threading.Tasks;
using Common.Library;

namespace OnlineVideos.UI
{
    /// <summary>A row that a form fills in (ParameterList) and then stores in its table.</summary>
    public class InsertData<T>
    {
        public T ParameterList { get; set; }

        public void Insert()
        {
            Task.Run(async () => await Constants.connection.InsertAsync(ParameterList)).Wait();
        }
    }
}
