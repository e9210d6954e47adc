namespace MESClassLibrary.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// EasyUI语法需要服务器端返回Json数据
    /// 必须使用数据结构total和rows，分别注释如下
    /// </summary>
    public class JsonDataModel<T> where T : class, new()
    {
        /// <summary>
        /// total: <![CDATA[展示数据的条目总数]]>
        /// </summary>
        public string total;
        
        /// <summary>
        /// rows: <![CDATA[展示数据的列表]]>
        /// </summary>
        public List<T> rows;
    }
}
