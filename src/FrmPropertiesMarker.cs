/*
 * Dialog that lists every field of the layer's dataset as a checkbox. On OK, it builds labelText
 * from the checked fields of the given feature, one "field：value" line each, and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 属性标注：勾选管线的属性字段，标注内容为"字段：值"，每个字段一行（MainFrm.buttonItemBZ9_Click）。
    /// </summary>
    public class FrmPropertiesMarker : Office2007Form
    {
        public string labelText;
        private GSOFeature m_feature;

        public FrmPropertiesMarker(GSOGlobeControl globeControl, GSOLayer layer, GSOFeature feature)
        {
            InitializeComponent();
            m_feature = feature;
            // Field names come from the dataset schema rather than from the feature, so they
            // appear in the dataset's field order.
            GSOFeatureDataset dataset = layer.Dataset as GSOFeatureDataset;
            for (int i = 0; i < dataset.FieldCount; i++)
            {
                listFields.Items.Add(dataset.GetFieldDefn(i).Name);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (listFields.CheckedItems.Count == 0)
            {
                MessageBox.Show("请选择要标注的属性字段！", "提示");
                return;
            }
            List<string> lines = new List<string>();
            // Checked items keep list order, so the lines follow the field order, not the order in
            // which boxes were clicked.
            foreach (string field in listFields.CheckedItems)
            {
                lines.Add(field + "：" + m_feature.GetFieldAsString(field));
            }
            // labelText stays null unless OK succeeds. Cancel closes through its own DialogResult
            // without setting it.
            labelText = string.Join("\r\n", lines.ToArray());
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listFields = new System.Windows.Forms.CheckedListBox();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "标注字段：";
            this.listFields.CheckOnClick = true;
            this.listFields.Location = new System.Drawing.Point(14, 36);
            this.listFields.Name = "listFields";
            this.listFields.Size = new System.Drawing.Size(256, 196);
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(114, 244);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 244);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 279);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.listFields, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPropertiesMarker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "属性标注";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox listFields;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        #endregion
    }
}
