/*
 * An editable grid over the 标识器 layer. On load, feature attributes are copied into a DataTable
 * whose first column is the hidden feature ID. Filtering and double-click navigation work on that
 * table's default view. Saving writes the edited rows back to the features and saves the layer's
 * dataset. IS_OPEN stays true from load until the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 标识器管理：标识器图层的标识器及其属性，按编号查询，双击定位，修改属性后保存回图层的表
    /// </summary>
    public class FrmFlagManagers : Office2007Form
    {
        private GSOGlobeControl globeControl1;
        private GSOLayer layer;
        private DataTable dt;

        public static bool IS_OPEN = false;

        public FrmFlagManagers(GSOGlobeControl globeControl)
        {
            InitializeComponent();
            globeControl1 = globeControl;
        }

        private void FrmFlagManagers_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            layer = globeControl1.Globe.Layers.GetLayerByCaption("标识器");
            if (layer == null)
            {
                MessageBox.Show("没有标识器图层", "提示");
                return;
            }
            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            GSOFeatures features = layer.GetAllFeatures();
            // The columns come from the first feature's fields, so a layer with no features gives
            // only the ID column. Double and int fields keep their types, and every other field
            // type becomes a string.
            for (int i = 0; features.Length > 0 && i < features[0].GetFieldCount(); i++)
            {
                GSOFieldDefn field = features[0].GetFieldDefn(i);
                dt.Columns.Add(field.Name, field.Type == EnumFieldType.SLTDouble ? typeof(double) : field.Type == EnumFieldType.SLTInt ? typeof(int) : typeof(string));
            }
            for (int i = 0; i < features.Length; i++)
            {
                DataRow row = dt.NewRow();
                row["ID"] = features[i].ID;
                for (int j = 1; j < dt.Columns.Count; j++)
                {
                    // Null fields stay DBNull, so the save writes them back as null.
                    if (!features[i].IsFieldValueNull(dt.Columns[j].ColumnName))
                    {
                        row[j] = features[i].GetValue(dt.Columns[j].ColumnName);
                    }
                }
                dt.Rows.Add(row);
            }
            // Accepting here marks the loaded rows as unchanged, so GetChanges later returns only
            // the user's edits.
            dt.AcceptChanges();
            dataGridViewX1.DataSource = dt.DefaultView;
            dataGridViewX1.Columns["ID"].Visible = false;
            // If the user's role string lacks 标识器修改, the grid is read-only and the save button is
            // hidden.
            if (Utility.userRole.IndexOf("标识器修改") == -1)
            {
                dataGridViewX1.ReadOnly = true;
                btn_save.Visible = false;
            }
        }

        private void FrmFlagManagers_FormClosing(object sender, FormClosingEventArgs e)
        {
            IS_OPEN = false;
        }

        //按标识器编号查询
        private void btn_query_Click(object sender, EventArgs e)
        {
            if (dt != null)
            {
                // Single quotes are doubled so the typed text cannot end the filter string. An
                // empty box gives like '%%', which keeps every row whose code is not null.
                dt.DefaultView.RowFilter = "[标识器编号] like '%" + txt_code.Text.Trim().Replace("'", "''") + "%'";
            }
        }

        //双击定位
        private void dataGridViewX1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // The hidden ID cell links a grid row back to its feature, even when the view is
            // sorted or filtered.
            GSOFeature feature = layer.GetFeatureByID((int)dataGridViewX1.Rows[e.RowIndex].Cells["ID"].Value);
            globeControl1.Globe.FlyToFeature(feature, 0, 45, 50);
        }

        //修改的属性写回标识器并保存到图层的表
        private void btn_save_Click(object sender, EventArgs e)
        {
            if (dt == null)
            {
                return;
            }
            // EndEdit commits any cell still being edited; without it, that value would be missing
            // from the changes.
            dataGridViewX1.EndEdit();
            DataTable changes = dt.GetChanges(DataRowState.Modified);
            if (changes == null)
            {
                MessageBox.Show("没有修改", "提示");
                return;
            }
            foreach (DataRow row in changes.Rows)
            {
                GSOFeature feature = layer.GetFeatureByID((int)row["ID"]);
                for (int j = 1; j < dt.Columns.Count; j++)
                {
                    // Every field column of a modified row is written, not only the edited cells.
                    // j starts at 1 to skip ID, and DBNull becomes null.
                    feature.SetValue(dt.Columns[j].ColumnName, row[j] is DBNull ? null : row[j]);
                }
            }
            layer.Dataset.Save();
            // Accepting after the save keeps the same edits from being written again on the next
            // save.
            dt.AcceptChanges();
            MessageBox.Show("保存成功！", "结果", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region Windows 窗体设计器生成的代码

        private Panel panel1;
        private LabelX labelX1;
        private TextBox txt_code;
        private ButtonX btn_query;
        private ButtonX btn_save;
        private DataGridViewX dataGridViewX1;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txt_code = new System.Windows.Forms.TextBox();
            this.btn_query = new DevComponents.DotNetBar.ButtonX();
            this.btn_save = new DevComponents.DotNetBar.ButtonX();
            this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.txt_code);
            this.panel1.Controls.Add(this.btn_query);
            this.panel1.Controls.Add(this.btn_save);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 36);
            this.panel1.TabIndex = 0;
            this.labelX1.Location = new System.Drawing.Point(12, 8);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(80, 21);
            this.labelX1.Text = "标识器编号：";
            this.txt_code.Location = new System.Drawing.Point(95, 8);
            this.txt_code.Name = "txt_code";
            this.txt_code.Size = new System.Drawing.Size(150, 21);
            this.txt_code.TabIndex = 1;
            this.btn_query.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_query.Location = new System.Drawing.Point(255, 7);
            this.btn_query.Name = "btn_query";
            this.btn_query.Size = new System.Drawing.Size(75, 23);
            this.btn_query.TabIndex = 2;
            this.btn_query.Text = "查询";
            this.btn_query.Click += new System.EventHandler(this.btn_query_Click);
            this.btn_save.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_save.Location = new System.Drawing.Point(340, 7);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 23);
            this.btn_save.TabIndex = 3;
            this.btn_save.Text = "保存";
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AllowUserToDeleteRows = false;
            this.dataGridViewX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.RowHeadersVisible = false;
            this.dataGridViewX1.TabIndex = 1;
            this.dataGridViewX1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewX1_CellDoubleClick);
            // 
            // FrmFlagManagers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 320);
            this.Controls.Add(this.dataGridViewX1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFlagManagers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标识器管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFlagManagers_FormClosing);
            this.Load += new System.EventHandler(this.FrmFlagManagers_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
