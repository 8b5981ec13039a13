/*
 * Sets up the shared record manager for the patroler table. It supplies the grid's column aliases,
 * an insert of name, phone and coordinates, the required right, the input prompt, two text inputs
 * and position inputs bound to the globe.
 */
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 定位人员维护：定位人员的列表、新增、删除，双击定位到人员位置
    /// </summary>
    public class FrmPatrolerManager : FrmRecordManager
    {
        /// <summary>
        /// This static flag is kept current through SetOpen, so other code can tell whether a
        /// window is showing.
        /// </summary>
        public static bool IS_OPEN = false;
        private TextBoxItem txt_name, txt_phone;

        public FrmPatrolerManager(GSOGlobeControl globeControl)
        {
            this.Text = "定位人员维护";
            table = "raldeza_patroler";
            columns = "name as 姓名,phone as 电话,x as 经度,y as 纬度,id as 编号";
            displayColumns = "姓名,电话,经度,纬度";
            insertSql = "insert into raldeza_patroler(name,phone,x,y) values(:name,:phone,:x,:y)";
            right = "巡检人员";
            inputMessage = "请输入姓名和正确的经纬度";
            txt_name = Input("name", "姓名：", 80);
            txt_phone = Input("phone", "电话：", 100);
            Position(globeControl);
        }

        protected override void SetOpen(bool open)
        {
            IS_OPEN = open;
        }
    }
}
