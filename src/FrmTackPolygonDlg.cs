/*
 * Modal dialog that asks for an excavation depth. OK parses the trimmed text into the public depth
 * field and closes with DialogResult.OK only for a positive number. Cancel closes through
 * CancelButton.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Zallavo
{
    /// <summary>
    /// 多边形开挖：输入开挖深度（米），确定后由 MainFrm 按多边形挖坑。
    /// </summary>
    public class FrmTackPolygonDlg : Office2007Form
    {
        public double depth;

        public FrmTackPolygonDlg()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // TryParse overwrites depth even when it fails, leaving 0. For "-2", the parse
            // succeeds but depth <= 0 holds, so the message shows and the dialog stays open.
            if (!double.TryParse(textBoxDepth.Text.Trim(), out depth) || depth <= 0)
            {
                MessageBox.Show("请输入大于0的开挖深度！", "提示");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.textBoxDepth = new TextBoxX();
            this.buttonOK = new ButtonX();
            this.buttonCancel = new ButtonX();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(20, 22);
            this.labelX1.Size = new System.Drawing.Size(80, 21);
            this.labelX1.Text = "开挖深度(米)：";
            this.textBoxDepth.Location = new System.Drawing.Point(105, 22);
            this.textBoxDepth.Size = new System.Drawing.Size(120, 21);
            this.textBoxDepth.Text = "3";
            this.buttonOK.Location = new System.Drawing.Point(50, 62);
            this.buttonOK.Size = new System.Drawing.Size(70, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(135, 62);
            this.buttonCancel.Size = new System.Drawing.Size(70, 23);
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(250, 100);
            this.Controls.AddRange(new Control[] { this.labelX1, this.textBoxDepth, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "多边形开挖";
            this.ResumeLayout(false);
        }
        #endregion

        private LabelX labelX1;
        private TextBoxX textBoxDepth;
        private ButtonX buttonOK;
        private ButtonX buttonCancel;
    }
}
