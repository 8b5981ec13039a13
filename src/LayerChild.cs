/*
 * Bundles three public strings describing one indicator; the empty constructor leaves every field
 * null, while the other sets all three at once.
 */
namespace Zallavo
{
    public class LayerChild
    {
        /// <summary>
        /// 显示的标签名
        /// </summary>
        public string attriLabel;
        /// <summary>
        /// 获取实际数据的属性名
        /// </summary>
        public string attriLayer;
        /// <summary>
        /// 指标所属分类
        /// </summary>
        public string attriType;

        public LayerChild(){}

        /// <summary>
        /// Stores the arguments unchecked, so null or empty values are kept as given.
        /// </summary>
        public LayerChild(string label,string layerName,string type)
        {
            this.attriLabel = label;
            this.attriLayer = layerName;
            this.attriType = type;
        }
    }
}
