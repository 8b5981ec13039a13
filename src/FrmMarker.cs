/*
 * Reuses the custom label dialog with its own name and title, and exposes the entered label text
 * as the marker content.
 */
namespace Zallavo
{
    /// <summary>
    /// 扯旗标注：输入旗上的内容，MainFrm.buttonItemBZ7_Click 把它标在选中管线的上方。
    /// </summary>
    public class FrmMarker : FrmCustomLabel
    {
        public string markerContent
        {
            get { return labelText; }
        }

        public FrmMarker()
        {
            this.Name = "FrmMarker";
            this.Text = "扯旗标注";
        }
    }
}
