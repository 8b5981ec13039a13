using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Zallavo
{
    public partial class MainFrm : Office2007Form
    {
        private void InitializeComponentPart3()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.buttonX13.Name = "buttonX13";
            this.buttonX13.Size = new System.Drawing.Size(75, 23);
            this.buttonX13.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX13.TabIndex = 10;
            this.buttonX13.Text = "导出excel";
            this.buttonX13.Click += new System.EventHandler(this.buttonX4_Click_shuiping);
            this.dataGridViewX9.AllowUserToAddRows = false;
            this.dataGridViewX9.AllowUserToDeleteRows = false;
            this.dataGridViewX9.Anchor = (System.Windows.Forms.AnchorStyles.Top
                                          | System.Windows.Forms.AnchorStyles.Left)
                                         | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewX9.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX9.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX9.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.dataGridViewTextBoxColumn14, this.dataGridViewTextBoxColumn15, this.dataGridViewTextBoxColumn16,
                this.dataGridViewTextBoxColumn17, this.dataGridViewTextBoxColumn18
            });
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font =
                new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX9.DefaultCellStyle = dataGridViewCellStyle;
            this.dataGridViewX9.GridColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.dataGridViewX9.Location = new System.Drawing.Point(8, 269);
            this.dataGridViewX9.Name = "dataGridViewX9";
            this.dataGridViewX9.ReadOnly = true;
            this.dataGridViewX9.RowHeadersVisible = false;
            this.dataGridViewX9.RowTemplate.Height = 23;
            this.dataGridViewX9.Size = new System.Drawing.Size(0, 127);
            this.dataGridViewX9.TabIndex = 5;
            this.dataGridViewX9.MouseDoubleClick +=
                new System.Windows.Forms.MouseEventHandler(this.dataGridViewX9_MouseDoubleClick);
            this.dataGridViewTextBoxColumn14.FillWeight = 100.441F;
            this.dataGridViewTextBoxColumn14.HeaderText = "图层";
            this.dataGridViewTextBoxColumn14.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.FillWeight = 100.9208F;
            this.dataGridViewTextBoxColumn15.HeaderText = "编号";
            this.dataGridViewTextBoxColumn15.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.FillWeight = 101.5228F;
            this.dataGridViewTextBoxColumn16.HeaderText = "图层";
            this.dataGridViewTextBoxColumn16.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.FillWeight = 98.55771F;
            this.dataGridViewTextBoxColumn17.HeaderText = "编号";
            this.dataGridViewTextBoxColumn17.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.FillWeight = 98.55771F;
            this.dataGridViewTextBoxColumn18.HeaderText = "净距标准";
            this.dataGridViewTextBoxColumn18.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.buttonX14.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX14.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX14.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonX14.Location = new System.Drawing.Point(128, 476);
            this.buttonX14.Name = "buttonX14";
            this.buttonX14.Size = new System.Drawing.Size(75, 23);
            this.buttonX14.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX14.TabIndex = 9;
            this.buttonX14.Text = "关闭";
            this.buttonX14.Click += new System.EventHandler(this.buttonX14_Click);
            this.buttonX15.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX15.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX15.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonX15.Location = new System.Drawing.Point(112, 215);
            this.buttonX15.Name = "buttonX15";
            this.buttonX15.Size = new System.Drawing.Size(92, 23);
            this.buttonX15.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX15.TabIndex = 8;
            this.buttonX15.Text = "清除分析结果";
            this.buttonX15.Click += new System.EventHandler(this.buttonX15_Click);
            this.labelX15.BackgroundStyle.Class = "";
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(174, 59);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(20, 23);
            this.labelX15.TabIndex = 7;
            this.labelX15.Text = "米";
            this.comboBoxEx4.DisplayMember = "Text";
            this.comboBoxEx4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx4.Enabled = false;
            this.comboBoxEx4.FormattingEnabled = true;
            this.comboBoxEx4.ItemHeight = 15;
            this.comboBoxEx4.Location = new System.Drawing.Point(81, 27);
            this.comboBoxEx4.Name = "comboBoxEx4";
            this.comboBoxEx4.Size = new System.Drawing.Size(123, 21);
            this.comboBoxEx4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx4.TabIndex = 2;
            this.comboBoxEx4.SelectedIndexChanged +=
                new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged_shuiping);
            this.checkBoxX7.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxX7.BackgroundImage")));
            this.checkBoxX7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxX7.BackgroundStyle.Class = "";
            this.checkBoxX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX7.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX7.Location = new System.Drawing.Point(8, 3);
            this.checkBoxX7.Name = "checkBoxX7";
            this.checkBoxX7.Size = new System.Drawing.Size(90, 23);
            this.checkBoxX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX7.TabIndex = 0;
            this.checkBoxX7.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged_shuiping);
            this.checkBoxX8.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxX8.BackgroundImage")));
            this.checkBoxX8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxX8.BackgroundStyle.Class = "";
            this.checkBoxX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX8.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX8.Location = new System.Drawing.Point(118, 3);
            this.checkBoxX8.Name = "checkBoxX8";
            this.checkBoxX8.Size = new System.Drawing.Size(86, 23);
            this.checkBoxX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX8.TabIndex = 0;
            this.checkBoxX8.CheckedChanged += new System.EventHandler(this.checkBoxX2_CheckedChanged_shuiping);
            this.labelX19.BackColor = System.Drawing.Color.Transparent;
            this.labelX19.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelX19.BackgroundImage")));
            this.labelX19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.labelX19.BackgroundStyle.Class = "";
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Location = new System.Drawing.Point(11, 59);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(70, 23);
            this.labelX19.TabIndex = 1;
            this.labelX21.BackColor = System.Drawing.Color.Transparent;
            this.labelX21.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelX21.BackgroundImage")));
            this.labelX21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.labelX21.BackgroundStyle.Class = "";
            this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX21.Location = new System.Drawing.Point(10, 27);
            this.labelX21.Name = "labelX21";
            this.labelX21.Size = new System.Drawing.Size(70, 23);
            this.labelX21.TabIndex = 1;
            this.labelX22.BackgroundStyle.Class = "";
            this.labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX22.Image = ((System.Drawing.Image)(resources.GetObject("labelX22.Image")));
            this.labelX22.Location = new System.Drawing.Point(9, 243);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(70, 23);
            this.labelX22.TabIndex = 1;
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(239, 246, 253);
            this.panel1.Controls.Add(this.panelSpacingAnalysis);
            this.panel1.Controls.Add(this.labelX30);
            this.panel1.Controls.Add(this.buttonX17);
            this.panel1.Controls.Add(this.textBoxX2);
            this.panel1.Controls.Add(this.labelX23);
            this.panel1.Controls.Add(this.dataGridViewX2);
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Controls.Add(this.labelX2);
            this.panel1.Controls.Add(this.buttonX1);
            this.panel1.Controls.Add(this.buttonX4);
            this.panel1.Controls.Add(this.dataGridViewX3);
            this.panel1.Controls.Add(this.buttonX2);
            this.panel1.Controls.Add(this.labelX7);
            this.panel1.Controls.Add(this.comboBoxEx1);
            this.panel1.Controls.Add(this.checkBoxX1);
            this.panel1.Controls.Add(this.checkBoxX2);
            this.panel1.Controls.Add(this.labelX6);
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.labelX3);
            this.panel1.Location = new System.Drawing.Point(270, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(226, 422);
            this.panel1.TabIndex = 3;
            this.panelSpacingAnalysis.AutoScroll = true;
            this.panelSpacingAnalysis.BackColor = System.Drawing.Color.FromArgb(239, 246, 253);
            this.panelSpacingAnalysis.Controls.Add(this.textBoxHorizontalDistance);
            this.panelSpacingAnalysis.Controls.Add(this.labelX28);
            this.panelSpacingAnalysis.Controls.Add(this.labelX29);
            this.panelSpacingAnalysis.Controls.Add(this.buttonClosePanel);
            this.panelSpacingAnalysis.Controls.Add(this.textBoxVerticalDistance);
            this.panelSpacingAnalysis.Controls.Add(this.labelX4);
            this.panelSpacingAnalysis.Controls.Add(this.dataGridViewLineList);
            this.panelSpacingAnalysis.Controls.Add(this.listBoxStasticsResult);
            this.panelSpacingAnalysis.Controls.Add(this.labelX5);
            this.panelSpacingAnalysis.Controls.Add(this.buttonStartAnalysis);
            this.panelSpacingAnalysis.Controls.Add(this.buttonExportExcel);
            this.panelSpacingAnalysis.Controls.Add(this.dataGridViewAnalysisResult);
            this.panelSpacingAnalysis.Controls.Add(this.buttonClearAnalysisResult);
            this.panelSpacingAnalysis.Controls.Add(this.labelX18);
            this.panelSpacingAnalysis.Controls.Add(this.comboBoxLayer);
            this.panelSpacingAnalysis.Controls.Add(this.checkBoxSelectPipeline);
            this.panelSpacingAnalysis.Controls.Add(this.checkBoxSelectLayer);
            this.panelSpacingAnalysis.Controls.Add(this.labelX20);
            this.panelSpacingAnalysis.Controls.Add(this.labelX26);
            this.panelSpacingAnalysis.Controls.Add(this.labelX27);
            this.panelSpacingAnalysis.Location = new System.Drawing.Point(335, 144);
            this.panelSpacingAnalysis.Name = "panelSpacingAnalysis";
            this.panelSpacingAnalysis.Size = new System.Drawing.Size(226, 416);
            this.panelSpacingAnalysis.TabIndex = 6;
            this.textBoxHorizontalDistance.Location = new System.Drawing.Point(99, 104);
            this.textBoxHorizontalDistance.Name = "textBoxHorizontalDistance";
            this.textBoxHorizontalDistance.Size = new System.Drawing.Size(81, 21);
            this.textBoxHorizontalDistance.TabIndex = 19;
            this.textBoxHorizontalDistance.Text = "1";
            this.labelX28.BackgroundStyle.Class = "";
            this.labelX28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX28.Location = new System.Drawing.Point(181, 104);
            this.labelX28.Name = "labelX28";
            this.labelX28.Size = new System.Drawing.Size(20, 23);
            this.labelX28.TabIndex = 18;
            this.labelX28.Text = "米";
            this.labelX29.BackColor = System.Drawing.Color.Transparent;
            this.labelX29.BackgroundImage = global::Zallavo.Properties.Resources.水平净距分析;
            this.labelX29.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.labelX29.BackgroundStyle.Class = "";
            this.labelX29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX29.Location = new System.Drawing.Point(6, 100);
            this.labelX29.Name = "labelX29";
            this.labelX29.Size = new System.Drawing.Size(89, 23);
            this.labelX29.TabIndex = 17;
            this.buttonClosePanel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClosePanel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonClosePanel.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonClosePanel.Location = new System.Drawing.Point(141, 508);
            this.buttonClosePanel.Name = "buttonClosePanel";
            this.buttonClosePanel.Size = new System.Drawing.Size(62, 23);
            this.buttonClosePanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonClosePanel.TabIndex = 16;
            this.buttonClosePanel.Text = "关闭";
            this.buttonClosePanel.Click += new System.EventHandler(this.buttonClosePanel_Click);
            this.textBoxVerticalDistance.Location = new System.Drawing.Point(99, 71);
            this.textBoxVerticalDistance.Name = "textBoxVerticalDistance";
            this.textBoxVerticalDistance.Size = new System.Drawing.Size(81, 21);
            this.textBoxVerticalDistance.TabIndex = 15;
            this.textBoxVerticalDistance.Text = "1";
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Image = ((System.Drawing.Image)(resources.GetObject("labelX4.Image")));
            this.labelX4.Location = new System.Drawing.Point(7, 432);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(83, 23);
            this.labelX4.TabIndex = 13;
            this.dataGridViewLineList.AllowUserToAddRows = false;
            this.dataGridViewLineList.AllowUserToDeleteRows = false;
            this.dataGridViewLineList.Anchor = (System.Windows.Forms.AnchorStyles.Top
                                                | System.Windows.Forms.AnchorStyles.Left)
                                               | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewLineList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLineList.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLineList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.dataGridViewTextBoxColumn19, this.dataGridViewTextBoxColumn20
            });
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font =
                new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewLineList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewLineList.GridColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.dataGridViewLineList.Location = new System.Drawing.Point(9, 155);
            this.dataGridViewLineList.Name = "dataGridViewLineList";
            this.dataGridViewLineList.ReadOnly = true;
            this.dataGridViewLineList.RowHeadersVisible = false;
            this.dataGridViewLineList.RowTemplate.Height = 23;
            this.dataGridViewLineList.Size = new System.Drawing.Size(0, 92);
            this.dataGridViewLineList.TabIndex = 11;
            this.dataGridViewTextBoxColumn19.HeaderText = "图层";
            this.dataGridViewTextBoxColumn19.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.HeaderText = "编号";
            this.dataGridViewTextBoxColumn20.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            this.listBoxStasticsResult.FormattingEnabled = true;
            this.listBoxStasticsResult.ItemHeight = 12;
            this.listBoxStasticsResult.Location = new System.Drawing.Point(7, 458);
            this.listBoxStasticsResult.Name = "listBoxStasticsResult";
            this.listBoxStasticsResult.Size = new System.Drawing.Size(198, 16);
            this.listBoxStasticsResult.TabIndex = 0;
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Image = ((System.Drawing.Image)(resources.GetObject("labelX5.Image")));
            this.labelX5.Location = new System.Drawing.Point(9, 134);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(70, 23);
            this.labelX5.TabIndex = 1;
            this.labelX5.Text = "管线列表：";
            this.buttonStartAnalysis.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonStartAnalysis.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonStartAnalysis.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonStartAnalysis.Location = new System.Drawing.Point(6, 262);
            this.buttonStartAnalysis.Name = "buttonStartAnalysis";
            this.buttonStartAnalysis.Size = new System.Drawing.Size(70, 23);
            this.buttonStartAnalysis.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonStartAnalysis.TabIndex = 4;
            this.buttonStartAnalysis.Text = "开始分析";
            this.buttonStartAnalysis.Click += new System.EventHandler(this.buttonStartAnalysis_Click);
            this.buttonExportExcel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonExportExcel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonExportExcel.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonExportExcel.Location = new System.Drawing.Point(8, 508);
            this.buttonExportExcel.Name = "buttonExportExcel";
            this.buttonExportExcel.Size = new System.Drawing.Size(75, 23);
            this.buttonExportExcel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonExportExcel.TabIndex = 10;
            this.buttonExportExcel.Text = "导出excel";
            this.buttonExportExcel.Click += new System.EventHandler(this.buttonExportExcel_Click);
            this.dataGridViewAnalysisResult.AllowUserToAddRows = false;
            this.dataGridViewAnalysisResult.AllowUserToDeleteRows = false;
            this.dataGridViewAnalysisResult.Anchor = (System.Windows.Forms.AnchorStyles.Top
                                                      | System.Windows.Forms.AnchorStyles.Left)
                                                     | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewAnalysisResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAnalysisResult.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAnalysisResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.dataGridViewTextBoxColumn21, this.dataGridViewTextBoxColumn22, this.dataGridViewTextBoxColumn23,
                this.dataGridViewTextBoxColumn24, this.dataGridViewTextBoxColumn25, this.水平净距
            });
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font =
                new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAnalysisResult.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewAnalysisResult.GridColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.dataGridViewAnalysisResult.Location = new System.Drawing.Point(8, 310);
            this.dataGridViewAnalysisResult.Name = "dataGridViewAnalysisResult";
            this.dataGridViewAnalysisResult.ReadOnly = true;
            this.dataGridViewAnalysisResult.RowHeadersVisible = false;
            this.dataGridViewAnalysisResult.RowTemplate.Height = 23;
            this.dataGridViewAnalysisResult.Size = new System.Drawing.Size(0, 127);
            this.dataGridViewAnalysisResult.TabIndex = 5;
            this.dataGridViewAnalysisResult.CellMouseDoubleClick +=
                new System.Windows.Forms.DataGridViewCellMouseEventHandler(
                    this.dataGridViewAnalysisResult_CellMouseDoubleClick);
            this.dataGridViewTextBoxColumn21.FillWeight = 100.441F;
            this.dataGridViewTextBoxColumn21.HeaderText = "图层";
            this.dataGridViewTextBoxColumn21.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            this.dataGridViewTextBoxColumn22.FillWeight = 100.9208F;
            this.dataGridViewTextBoxColumn22.HeaderText = "编号";
            this.dataGridViewTextBoxColumn22.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            this.dataGridViewTextBoxColumn23.FillWeight = 101.5228F;
            this.dataGridViewTextBoxColumn23.HeaderText = "图层";
            this.dataGridViewTextBoxColumn23.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            this.dataGridViewTextBoxColumn24.FillWeight = 98.55771F;
            this.dataGridViewTextBoxColumn24.HeaderText = "编号";
            this.dataGridViewTextBoxColumn24.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            this.dataGridViewTextBoxColumn25.FillWeight = 98.55771F;
            this.dataGridViewTextBoxColumn25.HeaderText = "垂直净距";
            this.dataGridViewTextBoxColumn25.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            this.水平净距.HeaderText = "水平净距";
            this.水平净距.MinimumWidth = 30;
            this.水平净距.Name = "水平净距";
            this.水平净距.ReadOnly = true;
            this.buttonClearAnalysisResult.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClearAnalysisResult.BackColor = System.Drawing.Color.Transparent;
            this.buttonClearAnalysisResult.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonClearAnalysisResult.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonClearAnalysisResult.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonClearAnalysisResult.Location = new System.Drawing.Point(105, 262);
            this.buttonClearAnalysisResult.Name = "buttonClearAnalysisResult";
            this.buttonClearAnalysisResult.Size = new System.Drawing.Size(95, 23);
            this.buttonClearAnalysisResult.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonClearAnalysisResult.TabIndex = 8;
            this.buttonClearAnalysisResult.Text = "清除分析结果";
            this.buttonClearAnalysisResult.Click += new System.EventHandler(this.buttonClearAnalysisResult_Click);
            this.labelX18.BackgroundStyle.Class = "";
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(181, 71);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(20, 23);
            this.labelX18.TabIndex = 7;
            this.labelX18.Text = "米";
            this.comboBoxLayer.DisplayMember = "Text";
            this.comboBoxLayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayer.Enabled = false;
            this.comboBoxLayer.FormattingEnabled = true;
            this.comboBoxLayer.ItemHeight = 15;
            this.comboBoxLayer.Location = new System.Drawing.Point(80, 38);
            this.comboBoxLayer.Name = "comboBoxLayer";
            this.comboBoxLayer.Size = new System.Drawing.Size(123, 21);
            this.comboBoxLayer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxLayer.TabIndex = 2;
            this.comboBoxLayer.SelectedIndexChanged += new System.EventHandler(this.comboBoxLayer_SelectedIndexChanged);
            this.checkBoxSelectPipeline.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelectPipeline.BackgroundImage =
                ((System.Drawing.Image)(resources.GetObject("checkBoxSelectPipeline.BackgroundImage")));
            this.checkBoxSelectPipeline.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxSelectPipeline.BackgroundStyle.Class = "";
            this.checkBoxSelectPipeline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxSelectPipeline.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxSelectPipeline.Location = new System.Drawing.Point(8, 9);
            this.checkBoxSelectPipeline.Name = "checkBoxSelectPipeline";
            this.checkBoxSelectPipeline.Size = new System.Drawing.Size(83, 23);
            this.checkBoxSelectPipeline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxSelectPipeline.TabIndex = 0;
            this.checkBoxSelectPipeline.CheckedChanged +=
                new System.EventHandler(this.checkBoxSelectPipeline_CheckedChanged);
            this.checkBoxSelectLayer.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelectLayer.BackgroundImage =
                ((System.Drawing.Image)(resources.GetObject("checkBoxSelectLayer.BackgroundImage")));
            this.checkBoxSelectLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxSelectLayer.BackgroundStyle.Class = "";
            this.checkBoxSelectLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxSelectLayer.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxSelectLayer.Location = new System.Drawing.Point(117, 9);
            this.checkBoxSelectLayer.Name = "checkBoxSelectLayer";
            this.checkBoxSelectLayer.Size = new System.Drawing.Size(85, 23);
            this.checkBoxSelectLayer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxSelectLayer.TabIndex = 0;
            this.checkBoxSelectLayer.CheckedChanged += new System.EventHandler(this.checkBoxSelectLayer_CheckedChanged);
            this.labelX20.BackColor = System.Drawing.Color.Transparent;
            this.labelX20.BackgroundImage = global::Zallavo.Properties.Resources.垂直净距分析;
            this.labelX20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.labelX20.BackgroundStyle.Class = "";
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.Location = new System.Drawing.Point(6, 69);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(89, 23);
            this.labelX20.TabIndex = 1;
            this.labelX26.BackgroundStyle.Class = "";
            this.labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX26.Image = ((System.Drawing.Image)(resources.GetObject("labelX26.Image")));
            this.labelX26.Location = new System.Drawing.Point(9, 38);
            this.labelX26.Name = "labelX26";
            this.labelX26.Size = new System.Drawing.Size(70, 23);
            this.labelX26.TabIndex = 1;
            this.labelX27.BackgroundStyle.Class = "";
            this.labelX27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX27.Image = ((System.Drawing.Image)(resources.GetObject("labelX27.Image")));
            this.labelX27.Location = new System.Drawing.Point(7, 287);
            this.labelX27.Name = "labelX27";
            this.labelX27.Size = new System.Drawing.Size(76, 23);
            this.labelX27.TabIndex = 1;
            this.labelX30.BackgroundStyle.Class = "";
            this.labelX30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX30.Location = new System.Drawing.Point(100, 105);
            this.labelX30.Name = "labelX30";
            this.labelX30.Size = new System.Drawing.Size(105, 23);
            this.labelX30.TabIndex = 17;
            this.buttonX17.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX17.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX17.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonX17.Location = new System.Drawing.Point(144, 483);
            this.buttonX17.Name = "buttonX17";
            this.buttonX17.Size = new System.Drawing.Size(62, 23);
            this.buttonX17.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX17.TabIndex = 16;
            this.buttonX17.Text = "关闭";
            this.buttonX17.Click += new System.EventHandler(this.buttonX3_Click);
            this.textBoxX2.Location = new System.Drawing.Point(80, 70);
            this.textBoxX2.Name = "textBoxX2";
            this.textBoxX2.Size = new System.Drawing.Size(81, 21);
            this.textBoxX2.TabIndex = 15;
            this.textBoxX2.Text = "1";
            this.labelX23.BackgroundStyle.Class = "";
            this.labelX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX23.Image = ((System.Drawing.Image)(resources.GetObject("labelX23.Image")));
            this.labelX23.Location = new System.Drawing.Point(8, 407);
            this.labelX23.Name = "labelX23";
            this.labelX23.Size = new System.Drawing.Size(83, 23);
            this.labelX23.TabIndex = 13;
            this.dataGridViewX2.AllowUserToAddRows = false;
            this.dataGridViewX2.AllowUserToDeleteRows = false;
            this.dataGridViewX2.Anchor = (System.Windows.Forms.AnchorStyles.Top
                                          | System.Windows.Forms.AnchorStyles.Left)
                                         | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewX2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX2.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
                {this.dataGridViewTextBoxColumn10, this.dataGridViewTextBoxColumn11});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font =
                new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewX2.GridColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.dataGridViewX2.Location = new System.Drawing.Point(9, 130);
            this.dataGridViewX2.Name = "dataGridViewX2";
            this.dataGridViewX2.ReadOnly = true;
            this.dataGridViewX2.RowHeadersVisible = false;
            this.dataGridViewX2.RowTemplate.Height = 23;
            this.dataGridViewX2.Size = new System.Drawing.Size(65535, 92);
            this.dataGridViewX2.TabIndex = 11;
            this.dataGridViewTextBoxColumn10.HeaderText = "图层";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.HeaderText = "编号";
            this.dataGridViewTextBoxColumn11.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(8, 433);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(198, 16);
            this.listBox1.TabIndex = 0;
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Image = ((System.Drawing.Image)(resources.GetObject("labelX2.Image")));
            this.labelX2.Location = new System.Drawing.Point(9, 103);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(70, 23);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "管线列表：";
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX1.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonX1.Location = new System.Drawing.Point(8, 228);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(70, 23);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 4;
            this.buttonX1.Text = "开始分析";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX4.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonX4.Location = new System.Drawing.Point(9, 483);
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Size = new System.Drawing.Size(75, 23);
            this.buttonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX4.TabIndex = 10;
            this.buttonX4.Text = "导出excel";
            this.buttonX4.Click += new System.EventHandler(this.buttonX4_Click);
            this.dataGridViewX3.AllowUserToAddRows = false;
            this.dataGridViewX3.AllowUserToDeleteRows = false;
            this.dataGridViewX3.Anchor = (System.Windows.Forms.AnchorStyles.Top
                                          | System.Windows.Forms.AnchorStyles.Left)
                                         | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewX3.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX3.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.图层, this.Column7, this.Column6, this.Colomn12, this.Column5
            });
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font =
                new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX3.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewX3.GridColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.dataGridViewX3.Location = new System.Drawing.Point(8, 276);
            this.dataGridViewX3.Name = "dataGridViewX3";
            this.dataGridViewX3.ReadOnly = true;
            this.dataGridViewX3.RowHeadersVisible = false;
            this.dataGridViewX3.RowTemplate.Height = 23;
            this.dataGridViewX3.Size = new System.Drawing.Size(65535, 127);
            this.dataGridViewX3.TabIndex = 5;
            this.dataGridViewX3.MouseDoubleClick +=
                new System.Windows.Forms.MouseEventHandler(this.dataGridViewX3_MouseDoubleClick);
            this.图层.FillWeight = 100.441F;
            this.图层.HeaderText = "图层";
            this.图层.MinimumWidth = 30;
            this.图层.Name = "图层";
            this.图层.ReadOnly = true;
            this.Column7.FillWeight = 100.9208F;
            this.Column7.HeaderText = "编号";
            this.Column7.MinimumWidth = 30;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column6.FillWeight = 101.5228F;
            this.Column6.HeaderText = "图层";
            this.Column6.MinimumWidth = 30;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Colomn12.FillWeight = 98.55771F;
            this.Colomn12.HeaderText = "编号";
            this.Colomn12.MinimumWidth = 30;
            this.Colomn12.Name = "Colomn12";
            this.Colomn12.ReadOnly = true;
            this.Column5.FillWeight = 98.55771F;
            this.Column5.HeaderText = "垂直净距";
            this.Column5.MinimumWidth = 30;
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.BackColor = System.Drawing.Color.Transparent;
            this.buttonX2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX2.Font =
                new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    0x86);
            this.buttonX2.Location = new System.Drawing.Point(106, 228);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(95, 23);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.TabIndex = 8;
            this.buttonX2.Text = "清除分析结果";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(173, 70);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(20, 23);
            this.labelX7.TabIndex = 7;
            this.labelX7.Text = "米";
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx1.Enabled = false;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = 15;
            this.comboBoxEx1.Location = new System.Drawing.Point(80, 37);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new System.Drawing.Size(123, 21);
            this.comboBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx1.TabIndex = 2;
            this.comboBoxEx1.SelectedIndexChanged +=new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            this.checkBoxX1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX1.BackgroundImage =
                ((System.Drawing.Image)(resources.GetObject("checkBoxX1.BackgroundImage")));
            this.checkBoxX1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxX1.BackgroundStyle.Class = "";
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX1.Location = new System.Drawing.Point(8, 8);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(83, 23);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 0;
            this.checkBoxX1.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            this.checkBoxX2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX2.BackgroundImage =
                ((System.Drawing.Image)(resources.GetObject("checkBoxX2.BackgroundImage")));
            this.checkBoxX2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxX2.BackgroundStyle.Class = "";
            this.checkBoxX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX2.Location = new System.Drawing.Point(117, 8);
            this.checkBoxX2.Name = "checkBoxX2";
        }
    }
}
