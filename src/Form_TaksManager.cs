/*
 * Sets up the shared record-manager form for work orders. It names the table, the aliased columns
 * and the subset shown, sorts newest first, gives the insert statement and prompt, adds two text
 * inputs, and passes the globe control to Position.
 */
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 工单管理：探测工单的列表、新增、删除，双击定位到工单位置
    /// </summary>
    public class Form_TaksManager : FrmRecordManager
    {
        public static bool IS_OPEN = false;
        private TextBoxItem txt_name, txt_person;

        public Form_TaksManager(GSOGlobeControl globeControl)
        {
            this.Text = "工单管理";
            table = "raldeza_task";
            columns = "taskname as 工单名称,person as 负责人,state as 状态,tasktime as 创建时间,x as 经度,y as 纬度,id as 编号";
            order = "id desc";
            displayColumns = "工单名称,负责人,状态,创建时间,经度,纬度";
            // The state column is fixed in the SQL text, so every new work order starts as not
            // started. Name, person, time and coordinates are bound as parameters.
            insertSql = "insert into raldeza_task(taskname,person,state,tasktime,x,y) values(:name,:person,'未开始',:time,:x,:y)";
            right = "工单";
            inputMessage = "请输入工单名称和正确的经纬度";
            txt_name = Input("name", "工单名称：", 150);
            txt_person = Input("person", "负责人：", 80);
            Position(globeControl);
        }

        /// <summary>
        /// Mirrors the base form's open state into the static IS_OPEN flag.
        /// </summary>
        protected override void SetOpen(bool open)
        {
            IS_OPEN = open;
        }
    }
}
