/*
 * Sets up the shared record-manager form for reported field events. It names the table, the column
 * aliases and the subset shown, sorts newest first, gives the insert statement and message, adds
 * two text inputs, and passes the globe control to Position.
 */
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 事件管理：现场上报事件的列表、新增、删除，双击定位到事件位置
    /// </summary>
    public class Form_EventManager : FrmRecordManager
    {
        public static bool IS_OPEN = false;
        private TextBoxItem txt_name, txt_person;

        public Form_EventManager(GSOGlobeControl globeControl)
        {
            this.Text = "事件管理";
            table = "raldeza_event";
            columns = "eventname as 事件名称,reporter as 上报人,state as 状态,eventtime as 上报时间,x as 经度,y as 纬度,id as 编号";
            order = "id desc";
            displayColumns = "事件名称,上报人,状态,上报时间,经度,纬度";
            // The state column is fixed in the SQL text, so every inserted event starts as
            // unprocessed. The other values are bound as named parameters.
            insertSql = "insert into raldeza_event(eventname,reporter,state,eventtime,x,y) values(:name,:person,'未处理',:time,:x,:y)";
            right = "事件";
            inputMessage = "请输入事件名称和正确的经纬度";
            txt_name = Input("name", "事件名称：", 150);
            txt_person = Input("person", "上报人：", 80);
            Position(globeControl);
        }

        /// <summary>
        /// Keeps the static IS_OPEN flag in step with the open state reported by the base form.
        /// </summary>
        protected override void SetOpen(bool open)
        {
            IS_OPEN = open;
        }
    }
}
