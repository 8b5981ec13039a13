/*
 * A modal prompt for label text. OK stores the trimmed text in labelText and closes the dialog.
 * Cancel closes it and leaves labelText null.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 自定义标注：输入标注内容，MainFrm.buttonItemBZ6_Click 把它标在选中管线的中点；扯旗标注（FrmMarker）也用它。
    /// </summary>
    public class FrmCustomLabel : Office2007Form
    {
        public string labelText;

        /// <summary>
        /// This constructor does not use the globe, layer or feature arguments; it only runs the
        /// protected constructor.
        /// </summary>
        public FrmCustomLabel(GSOGlobeControl globeControl, GSOLayer layer, GSOFeature feature) : this()
        {
        }

        protected FrmCustomLabel()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textBoxLabel.Text.Trim() == "")
            {
                MessageBox.Show("请输入标注内容！", "提示");
                return;
            }
            labelText = textBoxLabel.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLabel = new System.Windows.Forms.TextBox();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "标注内容：";
            this.textBoxLabel.Location = new System.Drawing.Point(14, 36);
            this.textBoxLabel.Multiline = true;
            this.textBoxLabel.Name = "textBoxLabel";
            this.textBoxLabel.Size = new System.Drawing.Size(256, 60);
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(114, 108);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 108);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 143);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.textBoxLabel, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomLabel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自定义标注";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The text box and OK button are protected, unlike label1 and the cancel button, so a
        /// derived form can reach them.
        /// </summary>
        protected System.Windows.Forms.TextBox textBoxLabel;
        protected DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        #endregion
    }
}
