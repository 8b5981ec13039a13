/*
 * Shows a fixed list of nine document libraries and opens the matching form when the user picks
 * one with the button or a double-click. Load fills the list, sets the shared IS_OPEN flag and
 * then raises changeCursor if anything subscribed. FormClosed clears the flag. The list index is
 * the only link between a displayed name and the form it opens, so the order of the name array and
 * the branches in BT_Open_Click must be changed together.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// 文档管理 (MainFrm.buttonItem9_Click): lists the document libraries and opens the chosen
    /// one; raises changeCursor once it has loaded, so that MainFrm puts its cursor back.
    /// </summary>
    public class FormDocumentManager : Office2007Form
    {
        /// <summary>
        /// Set in Load and cleared in FormClosed, so it is true only while an instance of this form
        /// is showing.
        /// </summary>
        public static bool IS_OPEN = false;
        public event ChangeCursor changeCursor;

        public FormDocumentManager()
        {
            InitializeComponent();
        }

        private void FormDocumentManager_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            // Order matters to BT_Open_Click: indices 0–2 open PAS, 3–5 open PATM, and 6, 7 and 8
            // each open their own form.
            string[] libraries = { "管线规划标准规范库(DOC)", "管线规划标准规范库(PDF)", "管线规划标准规范库(CAD)",
                "规划分析专题图(路由)", "规划分析专题图(管件)", "规划分析专题图(统计)", "工程资料库", "档案文件库", "GKT文件库" };
            foreach (string name in libraries)
            {
                LV_Docs.Items.Add(name);
            }
            // Checked for null because the event has no handler when the form is created without
            // one attached.
            if (changeCursor != null)
            {
                changeCursor();
            }
        }

        private void FormDocumentManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            IS_OPEN = false;
        }

        private void BT_Open_Click(object sender, EventArgs e)
        {
            // The button and the list's double-click both come here. MultiSelect is false, so at
            // most one index can be selected; with none selected the user only gets a prompt.
            if (LV_Docs.SelectedIndices.Count == 0)
            {
                MessageBox.Show("请选择文档库。");
                return;
            }
            int i = LV_Docs.SelectedIndices[0];
            Form library;
            // Example: i = 4 opens PATM with operation "Fittings", the second element of each
            // array, and a title built from the second caption.
            if (i < 3)
            {
                PAS pas = new PAS();
                pas.operation = new string[] { "DOC", "PDF", "CAD" }[i];
                library = pas;
            }
            else if (i < 6)
            {
                PATM patm = new PATM();
                patm.operation = new string[] { "Route", "Fittings", "Statistic" }[i - 3];
                patm.Text = new string[] { "路由", "管件", "统计" }[i - 3] + "专题图管理";
                library = patm;
            }
            else if (i == 6) library = new PED();
            else if (i == 7) library = new SFiles();
            else library = new GKT();
            // ShowDialog blocks until the library form closes, so Dispose runs only after the user
            // has finished with it.
            library.ShowDialog();
            library.Dispose();
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.LV_Docs = new System.Windows.Forms.ListView();
            this.BT_Open = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LV_Docs
            // 
            this.LV_Docs.HideSelection = false;
            this.LV_Docs.Location = new System.Drawing.Point(12, 12);
            this.LV_Docs.MultiSelect = false;
            this.LV_Docs.Name = "LV_Docs";
            this.LV_Docs.Size = new System.Drawing.Size(260, 200);
            this.LV_Docs.TabIndex = 0;
            this.LV_Docs.UseCompatibleStateImageBehavior = false;
            this.LV_Docs.View = System.Windows.Forms.View.List;
            this.LV_Docs.DoubleClick += new System.EventHandler(this.BT_Open_Click);
            // 
            // BT_Open
            // 
            this.BT_Open.Location = new System.Drawing.Point(197, 222);
            this.BT_Open.Name = "BT_Open";
            this.BT_Open.Size = new System.Drawing.Size(75, 23);
            this.BT_Open.TabIndex = 1;
            this.BT_Open.Text = "打开";
            this.BT_Open.UseVisualStyleBackColor = true;
            this.BT_Open.Click += new System.EventHandler(this.BT_Open_Click);
            // 
            // FormDocumentManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 257);
            this.Controls.Add(this.BT_Open);
            this.Controls.Add(this.LV_Docs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormDocumentManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文档管理";
            this.Load += new System.EventHandler(this.FormDocumentManager_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDocumentManager_FormClosed);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView LV_Docs;
        private System.Windows.Forms.Button BT_Open;

        #endregion
    }
}
