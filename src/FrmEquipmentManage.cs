/*
 * Configures the shared record manager for the raldeza_equipment table. It sets the columns to
 * list and their display aliases, the insert statement with its three input boxes, and the right
 * and prompt text.
 */
using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// 探测仪管理：探测仪设备的列表、新增、删除
    /// </summary>
    public class FrmEquipmentManage : FrmRecordManager
    {
        public static bool IS_OPEN = false;
        private TextBoxItem txt_code, txt_model, txt_person;

        public FrmEquipmentManage()
        {
            this.Text = "探测仪管理";
            this.ClientSize = new System.Drawing.Size(660, 289);
            table = "raldeza_equipment";
            columns = "code as 设备编号,model as 型号,person as 使用人,state as 状态,id as 编号";
            displayColumns = "设备编号,型号,使用人,状态";
            // New rows always get the state 在用. The :code, :model and :person parameters match the
            // names passed to Input below.
            insertSql = "insert into raldeza_equipment(code,model,person,state) values(:code,:model,:person,'在用')";
            right = "探测仪";
            inputMessage = "请输入设备编号";
            txt_code = Input("code", "设备编号：", 100);
            txt_model = Input("model", "型号：", 100);
            txt_person = Input("person", "使用人：", 80);
        }

        protected override void SetOpen(bool open)
        {
            IS_OPEN = open;
        }
    }
}
