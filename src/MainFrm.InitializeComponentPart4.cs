namespace Zallavo
{
    partial class MainFrm
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.checkBoxX2.Size = new System.Drawing.Size(85, 23);
            this.checkBoxX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX2.TabIndex = 0;
            this.checkBoxX2.CheckedChanged += new System.EventHandler(this.checkBoxX2_CheckedChanged);
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelX6.BackgroundImage")));
            this.labelX6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(12, 70);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(67, 23);
            this.labelX6.TabIndex = 1;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Image = ((System.Drawing.Image)(resources.GetObject("labelX1.Image")));
            this.labelX1.Location = new System.Drawing.Point(9, 37);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(70, 23);
            this.labelX1.TabIndex = 1;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Image = ((System.Drawing.Image)(resources.GetObject("labelX3.Image")));
            this.labelX3.Location = new System.Drawing.Point(8, 253);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(76, 23);
            this.labelX3.TabIndex = 1;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.ExpandableControl = this.sideBar1;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(57)))), ((int)(((byte)(120)))));
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(57)))), ((int)(((byte)(120)))));
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(246)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(200)))), ((int)(((byte)(103)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(226)))), ((int)(((byte)(135)))));
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(57)))), ((int)(((byte)(120)))));
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(246)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.Location = new System.Drawing.Point(176, 179);
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(5, 506);
            this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter1.TabIndex = 25;
            this.expandableSplitter1.TabStop = false;
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.Controls.Add(this.splitContainer1);
            this.panelEx4.Controls.Add(this.panelOfTable);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(181, 179);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(1147, 506);
            // 
            // 
            // 
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx4.Style.BorderDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 26;
            this.panelEx4.Text = "panelEx4";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelEx5);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelEx1);
            this.splitContainer1.Size = new System.Drawing.Size(1147, 440);
            this.splitContainer1.SplitterDistance = 571;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 4;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.Color.DarkRed;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.ContextMenuStrip = this.toolRightMenu;
            this.panelEx5.Controls.Add(this.panel1);
            this.panelEx5.Controls.Add(this.panel3);
            this.panelEx5.Controls.Add(this.panel5);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(0, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(571, 440);
            // 
            // 
            // 
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 0;
            this.panelEx5.Text = "panelEx5";
            // 
            // toolRightMenu
            // 
            this.toolRightMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.量算ToolStripMenuItem,
            this.编辑ToolStripMenuItem,
            this.飞行ToolStripMenuItem,
            this.标注ToolStripMenuItem,
            this.查询ToolStripMenuItem,
            this.全区域统计ToolStripMenuItem,
            this.绘制区域统计ToolStripMenuItem,
            this.断面分析ToolStripMenuItem,
            this.拓扑分析ToolStripMenuItem,
            this.开挖分析ToolStripMenuItem,
            this.视域分析ToolStripMenuItem,
            this.区域分析ToolStripMenuItem,
            this.清除分析ToolStripMenuItem});
            this.toolRightMenu.Name = "toolRightMenu";
            this.toolRightMenu.Size = new System.Drawing.Size(149, 290);
            // 
            // 量算ToolStripMenuItem
            // 
            this.量算ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.水平距离ToolStripMenuItem1,
            this.垂直距离ToolStripMenuItem1,
            this.空间距离ToolStripMenuItem1,
            this.地表距离ToolStripMenuItem1,
            this.高度量算ToolStripMenuItem1,
            this.水平面积ToolStripMenuItem1,
            this.地表面积ToolStripMenuItem1});
            this.量算ToolStripMenuItem.Name = "量算ToolStripMenuItem";
            this.量算ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.量算ToolStripMenuItem.Text = "量算";
            // 
            // 水平距离ToolStripMenuItem1
            // 
            this.水平距离ToolStripMenuItem1.Name = "水平距离ToolStripMenuItem1";
            this.水平距离ToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.水平距离ToolStripMenuItem1.Text = "水平距离";
            this.水平距离ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemLS1_Click);
            // 
            // 垂直距离ToolStripMenuItem1
            // 
            this.垂直距离ToolStripMenuItem1.Name = "垂直距离ToolStripMenuItem1";
            this.垂直距离ToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.垂直距离ToolStripMenuItem1.Text = "垂直距离";
            this.垂直距离ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemLS2_Click);
            // 
            // 空间距离ToolStripMenuItem1
            // 
            this.空间距离ToolStripMenuItem1.Name = "空间距离ToolStripMenuItem1";
            this.空间距离ToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.空间距离ToolStripMenuItem1.Text = "空间距离";
            this.空间距离ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemLS3_Click);
            // 
            // 地表距离ToolStripMenuItem1
            // 
            this.地表距离ToolStripMenuItem1.Name = "地表距离ToolStripMenuItem1";
            this.地表距离ToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.地表距离ToolStripMenuItem1.Text = "地表距离";
            this.地表距离ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemLS4_Click);
            // 
            // 高度量算ToolStripMenuItem1
            // 
            this.高度量算ToolStripMenuItem1.Name = "高度量算ToolStripMenuItem1";
            this.高度量算ToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.高度量算ToolStripMenuItem1.Text = "高度量算";
            this.高度量算ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemLS5_Click);
            // 
            // 水平面积ToolStripMenuItem1
            // 
            this.水平面积ToolStripMenuItem1.Name = "水平面积ToolStripMenuItem1";
            this.水平面积ToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.水平面积ToolStripMenuItem1.Text = "水平面积";
            this.水平面积ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemLS6_Click);
            // 
            // 地表面积ToolStripMenuItem1
            // 
            this.地表面积ToolStripMenuItem1.Name = "地表面积ToolStripMenuItem1";
            this.地表面积ToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.地表面积ToolStripMenuItem1.Text = "地表面积";
            this.地表面积ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemLS7_Click);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.平移对象ToolStripMenuItem,
            this.升降对象ToolStripMenuItem,
            this.旋转对象ToolStripMenuItem,
            this.连接管段ToolStripMenuItem,
            this.导出文件ToolStripMenuItem,
            this.前进ToolStripMenuItem,
            this.删除模型ToolStripMenuItem});
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.编辑ToolStripMenuItem.Text = "编辑";
            // 
            // 平移对象ToolStripMenuItem
            // 
            this.平移对象ToolStripMenuItem.Name = "平移对象ToolStripMenuItem";
            this.平移对象ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.平移对象ToolStripMenuItem.Text = "平移对象";
            this.平移对象ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBJ6_Click);
            // 
            // 升降对象ToolStripMenuItem
            // 
            this.升降对象ToolStripMenuItem.Name = "升降对象ToolStripMenuItem";
            this.升降对象ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.升降对象ToolStripMenuItem.Text = "升降对象";
            this.升降对象ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBJ7_Click);
            // 
            // 旋转对象ToolStripMenuItem
            // 
            this.旋转对象ToolStripMenuItem.Name = "旋转对象ToolStripMenuItem";
            this.旋转对象ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.旋转对象ToolStripMenuItem.Text = "旋转对象";
            this.旋转对象ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBJ8_Click);
            // 
            // 连接管段ToolStripMenuItem
            // 
            this.连接管段ToolStripMenuItem.Name = "连接管段ToolStripMenuItem";
            this.连接管段ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.连接管段ToolStripMenuItem.Text = "连接管段";
            this.连接管段ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBJ9_Click);
            // 
            // 导出文件ToolStripMenuItem
            // 
            this.导出文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导出CADToolStripMenuItem,
            this.导出文件ToolStripMenuItem1});
            this.导出文件ToolStripMenuItem.Name = "导出文件ToolStripMenuItem";
            this.导出文件ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.导出文件ToolStripMenuItem.Text = "导出文件";
            // 
            // 导出CADToolStripMenuItem
            // 
            this.导出CADToolStripMenuItem.Name = "导出CADToolStripMenuItem";
            this.导出CADToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.导出CADToolStripMenuItem.Text = "导出CAD";
            this.导出CADToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBJ10_1_Click);
            // 
            // 导出文件ToolStripMenuItem1
            // 
            this.导出文件ToolStripMenuItem1.Name = "导出文件ToolStripMenuItem1";
            this.导出文件ToolStripMenuItem1.Size = new System.Drawing.Size(125, 22);
            this.导出文件ToolStripMenuItem1.Text = "导出文件";
            this.导出文件ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemBJ10_2_Click);
            // 
            // 前进ToolStripMenuItem
            // 
            this.前进ToolStripMenuItem.Name = "前进ToolStripMenuItem";
            this.前进ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.前进ToolStripMenuItem.Text = "前进";
            this.前进ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBJ12_Click);
            // 
            // 删除模型ToolStripMenuItem
            // 
            this.删除模型ToolStripMenuItem.Name = "删除模型ToolStripMenuItem";
            this.删除模型ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除模型ToolStripMenuItem.Text = "后退";
            this.删除模型ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBJ11_Click);
            // 
            // 飞行ToolStripMenuItem
            // 
            this.飞行ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.自定义飞行ToolStripMenuItem,
            this.飞行到目标点ToolStripMenuItem,
            this.绕中心点飞行ToolStripMenuItem,
            this.绕眼睛飞行ToolStripMenuItem});
            this.飞行ToolStripMenuItem.Name = "飞行ToolStripMenuItem";
            this.飞行ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.飞行ToolStripMenuItem.Text = "飞行";
            // 
            // 自定义飞行ToolStripMenuItem
            // 
            this.自定义飞行ToolStripMenuItem.Name = "自定义飞行ToolStripMenuItem";
            this.自定义飞行ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.自定义飞行ToolStripMenuItem.Text = "自定义飞行";
            this.自定义飞行ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFXGJ2_Click);
            // 
            // 飞行到目标点ToolStripMenuItem
            // 
            this.飞行到目标点ToolStripMenuItem.Name = "飞行到目标点ToolStripMenuItem";
            this.飞行到目标点ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.飞行到目标点ToolStripMenuItem.Text = "飞行到目标点";
            this.飞行到目标点ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFXGJ1_Click);
            // 
            // 绕中心点飞行ToolStripMenuItem
            // 
            this.绕中心点飞行ToolStripMenuItem.Name = "绕中心点飞行ToolStripMenuItem";
            this.绕中心点飞行ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.绕中心点飞行ToolStripMenuItem.Text = "绕中心点飞行";
            this.绕中心点飞行ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFXGJ3_Click);
            // 
            // 绕眼睛飞行ToolStripMenuItem
            // 
            this.绕眼睛飞行ToolStripMenuItem.Name = "绕眼睛飞行ToolStripMenuItem";
            this.绕眼睛飞行ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.绕眼睛飞行ToolStripMenuItem.Text = "绕眼睛飞行";
            this.绕眼睛飞行ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFXGJ4_Click);
            // 
            // 标注ToolStripMenuItem
            // 
            this.标注ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.标高标注ToolStripMenuItem,
            this.管径标注ToolStripMenuItem,
            this.埋深标注ToolStripMenuItem,
            this.坐标标注ToolStripMenuItem,
            this.距离标注ToolStripMenuItem,
            this.自定义标注ToolStripMenuItem,
            this.扯旗标注ToolStripMenuItem,
            this.坡度标注ToolStripMenuItem,
            this.属性标注ToolStripMenuItem,
            this.红线工具ToolStripMenuItem,
            this.标注管理ToolStripMenuItem});
            this.标注ToolStripMenuItem.Name = "标注ToolStripMenuItem";
            this.标注ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.标注ToolStripMenuItem.Text = "标注";
            // 
            // 标高标注ToolStripMenuItem
            // 
            this.标高标注ToolStripMenuItem.Name = "标高标注ToolStripMenuItem";
            this.标高标注ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.标高标注ToolStripMenuItem.Text = "标高标注";
            this.标高标注ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSZ1_Click);
            // 
            // 管径标注ToolStripMenuItem
            // 
            this.管径标注ToolStripMenuItem.Name = "管径标注ToolStripMenuItem";
            this.管径标注ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.管径标注ToolStripMenuItem.Text = "管径标注";
            this.管径标注ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ2_Click);
            // 
            // 埋深标注ToolStripMenuItem
            // 
            this.埋深标注ToolStripMenuItem.Name = "埋深标注ToolStripMenuItem";
            this.埋深标注ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.埋深标注ToolStripMenuItem.Text = "埋深标注";
            this.埋深标注ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ3_Click);
            // 
            // 坐标标注ToolStripMenuItem
            // 
            this.坐标标注ToolStripMenuItem.Name = "坐标标注ToolStripMenuItem";
            this.坐标标注ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.坐标标注ToolStripMenuItem.Text = "坐标标注";
            this.坐标标注ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ4_Click);
            // 
            // 距离标注ToolStripMenuItem
            // 
            this.距离标注ToolStripMenuItem.Name = "距离标注ToolStripMenuItem";
            this.距离标注ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.距离标注ToolStripMenuItem.Text = "距离标注";
            this.距离标注ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ5_Click);
            // 
            // 自定义标注ToolStripMenuItem
            // 
            this.自定义标注ToolStripMenuItem.Name = "自定义标注ToolStripMenuItem";
            this.自定义标注ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.自定义标注ToolStripMenuItem.Text = "自定义标注";
            this.自定义标注ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ6_Click);
            // 
            // 扯旗标注ToolStripMenuItem
            // 
            this.扯旗标注ToolStripMenuItem.Name = "扯旗标注ToolStripMenuItem";
            this.扯旗标注ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.扯旗标注ToolStripMenuItem.Text = "扯旗标注";
            this.扯旗标注ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ7_Click);
            // 
            // 坡度标注ToolStripMenuItem
            // 
            this.坡度标注ToolStripMenuItem.Name = "坡度标注ToolStripMenuItem";
            this.坡度标注ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.坡度标注ToolStripMenuItem.Text = "坡度标注";
            this.坡度标注ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ8_Click);
            // 
            // 属性标注ToolStripMenuItem
            // 
            this.属性标注ToolStripMenuItem.Name = "属性标注ToolStripMenuItem";
            this.属性标注ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.属性标注ToolStripMenuItem.Text = "属性标注";
            this.属性标注ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ9_Click);
            // 
            // 红线工具ToolStripMenuItem
            // 
            this.红线工具ToolStripMenuItem.Name = "红线工具ToolStripMenuItem";
            this.红线工具ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.红线工具ToolStripMenuItem.Text = "红线工具";
            this.红线工具ToolStripMenuItem.Visible = false;
            this.红线工具ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ10_Click);
            // 
            // 标注管理ToolStripMenuItem
            // 
            this.标注管理ToolStripMenuItem.Name = "标注管理ToolStripMenuItem";
            this.标注管理ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.标注管理ToolStripMenuItem.Text = "标注管理";
            this.标注管理ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemBZ11_Click);
            // 
            // 查询ToolStripMenuItem
            // 
            this.查询ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.空间查询ToolStripMenuItem,
            this.编号查询ToolStripMenuItem,
            this.坐标查询ToolStripMenuItem,
            this.管径查询ToolStripMenuItem,
            this.材质查询ToolStripMenuItem,
            this.基本查询ToolStripMenuItem,
            this.复合查询ToolStripMenuItem,
            this.关联查询ToolStripMenuItem,
            this.关键字查询ToolStripMenuItem,
            this.附属物查询ToolStripMenuItem});
            this.查询ToolStripMenuItem.Name = "查询ToolStripMenuItem";
            this.查询ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.查询ToolStripMenuItem.Text = "查询";
            // 
            // 空间查询ToolStripMenuItem
            // 
            this.空间查询ToolStripMenuItem.Name = "空间查询ToolStripMenuItem";
            this.空间查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.空间查询ToolStripMenuItem.Text = "空间查询";
            this.空间查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch1_Click);
            // 
            // 编号查询ToolStripMenuItem
            // 
            this.编号查询ToolStripMenuItem.Name = "编号查询ToolStripMenuItem";
            this.编号查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.编号查询ToolStripMenuItem.Text = "编号查询";
            this.编号查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch2_Click);
            // 
            // 坐标查询ToolStripMenuItem
            // 
            this.坐标查询ToolStripMenuItem.Name = "坐标查询ToolStripMenuItem";
            this.坐标查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.坐标查询ToolStripMenuItem.Text = "坐标查询";
            this.坐标查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch3_Click);
            // 
            // 管径查询ToolStripMenuItem
            // 
            this.管径查询ToolStripMenuItem.Name = "管径查询ToolStripMenuItem";
            this.管径查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.管径查询ToolStripMenuItem.Text = "管径查询";
            this.管径查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch4_Click);
            // 
            // 材质查询ToolStripMenuItem
            // 
            this.材质查询ToolStripMenuItem.Name = "材质查询ToolStripMenuItem";
            this.材质查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.材质查询ToolStripMenuItem.Text = "材质查询";
            this.材质查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch5_Click);
            // 
            // 基本查询ToolStripMenuItem
            // 
            this.基本查询ToolStripMenuItem.Name = "基本查询ToolStripMenuItem";
            this.基本查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.基本查询ToolStripMenuItem.Text = "基本查询";
            this.基本查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch6_Click);
            // 
            // 复合查询ToolStripMenuItem
            // 
            this.复合查询ToolStripMenuItem.Name = "复合查询ToolStripMenuItem";
            this.复合查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.复合查询ToolStripMenuItem.Text = "复合查询";
            this.复合查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch7_Click);
            // 
            // 关联查询ToolStripMenuItem
            // 
            this.关联查询ToolStripMenuItem.Name = "关联查询ToolStripMenuItem";
            this.关联查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.关联查询ToolStripMenuItem.Text = "关联查询";
            this.关联查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch8_Click);
            // 
            // 关键字查询ToolStripMenuItem
            // 
            this.关键字查询ToolStripMenuItem.Name = "关键字查询ToolStripMenuItem";
            this.关键字查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.关键字查询ToolStripMenuItem.Text = "关键字查询";
            this.关键字查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch9_Click);
            // 
            // 附属物查询ToolStripMenuItem
            // 
            this.附属物查询ToolStripMenuItem.Name = "附属物查询ToolStripMenuItem";
            this.附属物查询ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.附属物查询ToolStripMenuItem.Text = "附属物查询";
            this.附属物查询ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemSearch10_Click);
            // 
            // 全区域统计ToolStripMenuItem
            // 
            this.全区域统计ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.管线长度统计ToolStripMenuItem,
            this.阀门数量统计ToolStripMenuItem,
            this.井盖数量统计ToolStripMenuItem,
            this.管径分段统计ToolStripMenuItem,
            this.埋深分段统计ToolStripMenuItem,
            this.管径分类统计ToolStripMenuItem,
            this.材质分类统计ToolStripMenuItem,
            this.附属物分类统计ToolStripMenuItem,
            this.标识器分类统计ToolStripMenuItem,
            this.标识器街道统计ToolStripMenuItem});
            this.全区域统计ToolStripMenuItem.Name = "全区域统计ToolStripMenuItem";
            this.全区域统计ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.全区域统计ToolStripMenuItem.Text = "全区域统计";
            // 
            // 管线长度统计ToolStripMenuItem
            // 
            this.管线长度统计ToolStripMenuItem.Name = "管线长度统计ToolStripMenuItem";
            this.管线长度统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.管线长度统计ToolStripMenuItem.Text = "管线长度统计";
            this.管线长度统计ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemTJ1_ALL_Click);
            // 
            // 阀门数量统计ToolStripMenuItem
            // 
            this.阀门数量统计ToolStripMenuItem.Name = "阀门数量统计ToolStripMenuItem";
            this.阀门数量统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.阀门数量统计ToolStripMenuItem.Text = "阀门数量统计";
            this.阀门数量统计ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemTJ2_ALL_Click);
            // 
            // 井盖数量统计ToolStripMenuItem
            // 
            this.井盖数量统计ToolStripMenuItem.Name = "井盖数量统计ToolStripMenuItem";
            this.井盖数量统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.井盖数量统计ToolStripMenuItem.Text = "井盖数量统计";
            this.井盖数量统计ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemTJ3_ALL_Click);
            // 
            // 管径分段统计ToolStripMenuItem
            // 
            this.管径分段统计ToolStripMenuItem.Name = "管径分段统计ToolStripMenuItem";
            this.管径分段统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.管径分段统计ToolStripMenuItem.Text = "管径分段统计";
            this.管径分段统计ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemTJ4_ALL_Click);
            // 
            // 埋深分段统计ToolStripMenuItem
            // 
            this.埋深分段统计ToolStripMenuItem.Name = "埋深分段统计ToolStripMenuItem";
            this.埋深分段统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.埋深分段统计ToolStripMenuItem.Text = "埋深分段统计";
            this.埋深分段统计ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemTJ5_ALL_Click);
            // 
            // 管径分类统计ToolStripMenuItem
            // 
            this.管径分类统计ToolStripMenuItem.Name = "管径分类统计ToolStripMenuItem";
            this.管径分类统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.管径分类统计ToolStripMenuItem.Text = "管径分类统计";
            this.管径分类统计ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemTJ6_ALL_Click);
            // 
            // 材质分类统计ToolStripMenuItem
            // 
            this.材质分类统计ToolStripMenuItem.Name = "材质分类统计ToolStripMenuItem";
            this.材质分类统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.材质分类统计ToolStripMenuItem.Text = "材质分类统计";
            this.材质分类统计ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemTJ7_ALL_Click);
            // 
            // 附属物分类统计ToolStripMenuItem
            // 
            this.附属物分类统计ToolStripMenuItem.Name = "附属物分类统计ToolStripMenuItem";
            this.附属物分类统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.附属物分类统计ToolStripMenuItem.Text = "附属物分类统计";
            this.附属物分类统计ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemTJ8_ALL_Click);
            // 
            // 标识器分类统计ToolStripMenuItem
            // 
            this.标识器分类统计ToolStripMenuItem.Name = "标识器分类统计ToolStripMenuItem";
            this.标识器分类统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.标识器分类统计ToolStripMenuItem.Text = "标识器分类统计";
            this.标识器分类统计ToolStripMenuItem.Click += new System.EventHandler(this.标识器分类统计ToolStripMenuItem_Click_1);
            // 
            // 标识器街道统计ToolStripMenuItem
            // 
            this.标识器街道统计ToolStripMenuItem.Name = "标识器街道统计ToolStripMenuItem";
            this.标识器街道统计ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.标识器街道统计ToolStripMenuItem.Text = "标识器街道统计";
            this.标识器街道统计ToolStripMenuItem.Click += new System.EventHandler(this.标识器街道统计ToolStripMenuItem_Click);
            // 
            // 绘制区域统计ToolStripMenuItem
            // 
            this.绘制区域统计ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.管线长度统计ToolStripMenuItem1,
            this.阀门数量统计ToolStripMenuItem1,
            this.井盖数量统计ToolStripMenuItem1,
            this.管径分段统计ToolStripMenuItem1,
            this.埋深分段统计ToolStripMenuItem1,
            this.管径分类统计ToolStripMenuItem1,
            this.材质分类统计ToolStripMenuItem1,
            this.附属物分类统计ToolStripMenuItem1,
            this.标识器分类统计ToolStripMenuItem1,
            this.标识器街道统计ToolStripMenuItem1});
            this.绘制区域统计ToolStripMenuItem.Name = "绘制区域统计ToolStripMenuItem";
            this.绘制区域统计ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.绘制区域统计ToolStripMenuItem.Text = "绘制区域统计";
            // 
            // 管线长度统计ToolStripMenuItem1
            // 
            this.管线长度统计ToolStripMenuItem1.Name = "管线长度统计ToolStripMenuItem1";
            this.管线长度统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.管线长度统计ToolStripMenuItem1.Text = "管线长度统计";
            this.管线长度统计ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemTJ1_DRAW_Click);
            // 
            // 阀门数量统计ToolStripMenuItem1
            // 
            this.阀门数量统计ToolStripMenuItem1.Name = "阀门数量统计ToolStripMenuItem1";
            this.阀门数量统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.阀门数量统计ToolStripMenuItem1.Text = "阀门数量统计";
            this.阀门数量统计ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemTJ2_DRAW_Click);
            // 
            // 井盖数量统计ToolStripMenuItem1
            // 
            this.井盖数量统计ToolStripMenuItem1.Name = "井盖数量统计ToolStripMenuItem1";
            this.井盖数量统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.井盖数量统计ToolStripMenuItem1.Text = "井盖数量统计";
            this.井盖数量统计ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemTJ3_DRAW_Click);
            // 
            // 管径分段统计ToolStripMenuItem1
            // 
            this.管径分段统计ToolStripMenuItem1.Name = "管径分段统计ToolStripMenuItem1";
            this.管径分段统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.管径分段统计ToolStripMenuItem1.Text = "管径分段统计";
            this.管径分段统计ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemTJ4_DRAW_Click);
            // 
            // 埋深分段统计ToolStripMenuItem1
            // 
            this.埋深分段统计ToolStripMenuItem1.Name = "埋深分段统计ToolStripMenuItem1";
            this.埋深分段统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.埋深分段统计ToolStripMenuItem1.Text = "埋深分段统计";
            this.埋深分段统计ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemTJ5_DRAW_Click);
            // 
            // 管径分类统计ToolStripMenuItem1
            // 
            this.管径分类统计ToolStripMenuItem1.Name = "管径分类统计ToolStripMenuItem1";
            this.管径分类统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.管径分类统计ToolStripMenuItem1.Text = "管径分类统计";
            this.管径分类统计ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemTJ6_DRAW_Click);
            // 
            // 材质分类统计ToolStripMenuItem1
            // 
            this.材质分类统计ToolStripMenuItem1.Name = "材质分类统计ToolStripMenuItem1";
            this.材质分类统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.材质分类统计ToolStripMenuItem1.Text = "材质分类统计";
            this.材质分类统计ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemTJ7_DRAW_Click);
            // 
            // 附属物分类统计ToolStripMenuItem1
            // 
            this.附属物分类统计ToolStripMenuItem1.Name = "附属物分类统计ToolStripMenuItem1";
            this.附属物分类统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.附属物分类统计ToolStripMenuItem1.Text = "附属物分类统计";
            this.附属物分类统计ToolStripMenuItem1.Click += new System.EventHandler(this.buttonItemTJ8_DRAW_Click);
            // 
            // 标识器分类统计ToolStripMenuItem1
            // 
            this.标识器分类统计ToolStripMenuItem1.Name = "标识器分类统计ToolStripMenuItem1";
            this.标识器分类统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.标识器分类统计ToolStripMenuItem1.Text = "标识器分类统计";
            this.标识器分类统计ToolStripMenuItem1.Click += new System.EventHandler(this.标识器分类统计ToolStripMenuItem1_Click_1);
            // 
            // 标识器街道统计ToolStripMenuItem1
            // 
            this.标识器街道统计ToolStripMenuItem1.Name = "标识器街道统计ToolStripMenuItem1";
            this.标识器街道统计ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.标识器街道统计ToolStripMenuItem1.Text = "标识器街道统计";
            this.标识器街道统计ToolStripMenuItem1.Click += new System.EventHandler(this.标识器街道统计ToolStripMenuItem1_Click);
            // 
            // 断面分析ToolStripMenuItem
            // 
            this.断面分析ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.横断面分析ToolStripMenuItem,
            this.纵断面分析ToolStripMenuItem,
            this.道路断面分析ToolStripMenuItem,
            this.基线剖面分析ToolStripMenuItem});
            this.断面分析ToolStripMenuItem.Name = "断面分析ToolStripMenuItem";
            this.断面分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.断面分析ToolStripMenuItem.Text = "断面分析";
            // 
            // 横断面分析ToolStripMenuItem
            // 
            this.横断面分析ToolStripMenuItem.Name = "横断面分析ToolStripMenuItem";
            this.横断面分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.横断面分析ToolStripMenuItem.Text = "横断面分析";
            this.横断面分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX2_1_Click);
            // 
            // 纵断面分析ToolStripMenuItem
            // 
            this.纵断面分析ToolStripMenuItem.Name = "纵断面分析ToolStripMenuItem";
            this.纵断面分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.纵断面分析ToolStripMenuItem.Text = "纵断面分析";
            this.纵断面分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX2_2_Click);
            // 
            // 道路断面分析ToolStripMenuItem
            // 
            this.道路断面分析ToolStripMenuItem.Name = "道路断面分析ToolStripMenuItem";
            this.道路断面分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.道路断面分析ToolStripMenuItem.Text = "道路断面分析";
            this.道路断面分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX2_3_Click);
            // 
            // 基线剖面分析ToolStripMenuItem
            // 
            this.基线剖面分析ToolStripMenuItem.Name = "基线剖面分析ToolStripMenuItem";
            this.基线剖面分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.基线剖面分析ToolStripMenuItem.Text = "基线剖面分析";
            this.基线剖面分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX2_4_Click);
            // 
            // 拓扑分析ToolStripMenuItem
            // 
            this.拓扑分析ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.创建拓扑ToolStripMenuItem,
            this.上游分析ToolStripMenuItem,
            this.下游分析ToolStripMenuItem,
            this.流向分析ToolStripMenuItem,
            this.关阀分析ToolStripMenuItem,
            this.连通分析ToolStripMenuItem,
            this.爆管分析ToolStripMenuItem});
            this.拓扑分析ToolStripMenuItem.Name = "拓扑分析ToolStripMenuItem";
            this.拓扑分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.拓扑分析ToolStripMenuItem.Text = "拓扑分析";
            // 
            // 创建拓扑ToolStripMenuItem
            // 
            this.创建拓扑ToolStripMenuItem.Name = "创建拓扑ToolStripMenuItem";
            this.创建拓扑ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.创建拓扑ToolStripMenuItem.Text = "创建拓扑";
            this.创建拓扑ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX3_1_Click);
            // 
            // 上游分析ToolStripMenuItem
            // 
            this.上游分析ToolStripMenuItem.Name = "上游分析ToolStripMenuItem";
            this.上游分析ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.上游分析ToolStripMenuItem.Text = "上游分析";
            this.上游分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX3_2_Click);
            // 
            // 下游分析ToolStripMenuItem
            // 
            this.下游分析ToolStripMenuItem.Name = "下游分析ToolStripMenuItem";
            this.下游分析ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.下游分析ToolStripMenuItem.Text = "下游分析";
            this.下游分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX3_3_Click);
            // 
            // 流向分析ToolStripMenuItem
            // 
            this.流向分析ToolStripMenuItem.Name = "流向分析ToolStripMenuItem";
            this.流向分析ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.流向分析ToolStripMenuItem.Text = "流向分析";
            this.流向分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX3_4_Click);
            // 
            // 关阀分析ToolStripMenuItem
            // 
            this.关阀分析ToolStripMenuItem.Name = "关阀分析ToolStripMenuItem";
            this.关阀分析ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.关阀分析ToolStripMenuItem.Text = "关阀分析";
            this.关阀分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX3_5_Click);
            // 
            // 连通分析ToolStripMenuItem
            // 
            this.连通分析ToolStripMenuItem.Name = "连通分析ToolStripMenuItem";
            this.连通分析ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.连通分析ToolStripMenuItem.Text = "连通分析";
            this.连通分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX3_6_Click);
            // 
            // 爆管分析ToolStripMenuItem
            // 
            this.爆管分析ToolStripMenuItem.Name = "爆管分析ToolStripMenuItem";
            this.爆管分析ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.爆管分析ToolStripMenuItem.Text = "爆管分析";
            this.爆管分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX3_7_Click);
            // 
            // 开挖分析ToolStripMenuItem
            // 
            this.开挖分析ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.多边形开挖ToolStripMenuItem,
            this.挖方量分析ToolStripMenuItem,
            this.沿线开挖ToolStripMenuItem,
            this.创建隧道ToolStripMenuItem,
            this.隐藏隧道ToolStripMenuItem,
            this.删除隧道ToolStripMenuItem});
            this.开挖分析ToolStripMenuItem.Name = "开挖分析ToolStripMenuItem";
            this.开挖分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.开挖分析ToolStripMenuItem.Text = "开挖分析";
            // 
            // 多边形开挖ToolStripMenuItem
            // 
            this.多边形开挖ToolStripMenuItem.Name = "多边形开挖ToolStripMenuItem";
            this.多边形开挖ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.多边形开挖ToolStripMenuItem.Text = "多边形开挖";
            this.多边形开挖ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX4_1_Click);
            // 
            // 挖方量分析ToolStripMenuItem
            // 
            this.挖方量分析ToolStripMenuItem.Name = "挖方量分析ToolStripMenuItem";
            this.挖方量分析ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.挖方量分析ToolStripMenuItem.Text = "挖方量分析";
            this.挖方量分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX4_2_Click);
            // 
            // 沿线开挖ToolStripMenuItem
            // 
            this.沿线开挖ToolStripMenuItem.Name = "沿线开挖ToolStripMenuItem";
            this.沿线开挖ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.沿线开挖ToolStripMenuItem.Text = "沿线开挖";
            this.沿线开挖ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX4_3_Click);
            // 
            // 创建隧道ToolStripMenuItem
            // 
            this.创建隧道ToolStripMenuItem.Name = "创建隧道ToolStripMenuItem";
            this.创建隧道ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.创建隧道ToolStripMenuItem.Text = "创建隧道";
            this.创建隧道ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX4_4_Click);
            // 
            // 隐藏隧道ToolStripMenuItem
            // 
            this.隐藏隧道ToolStripMenuItem.Name = "隐藏隧道ToolStripMenuItem";
            this.隐藏隧道ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.隐藏隧道ToolStripMenuItem.Text = "隐藏隧道";
            this.隐藏隧道ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX4_5_Click);
            // 
            // 删除隧道ToolStripMenuItem
            // 
            this.删除隧道ToolStripMenuItem.Name = "删除隧道ToolStripMenuItem";
            this.删除隧道ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.删除隧道ToolStripMenuItem.Text = "删除隧道";
            this.删除隧道ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX4_6_Click);
            // 
            // 视域分析ToolStripMenuItem
            // 
            this.视域分析ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.通视分析ToolStripMenuItem,
            this.可视域分析ToolStripMenuItem,
            this.可视包络分析ToolStripMenuItem});
            this.视域分析ToolStripMenuItem.Name = "视域分析ToolStripMenuItem";
            this.视域分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.视域分析ToolStripMenuItem.Text = "视域分析";
            // 
            // 通视分析ToolStripMenuItem
            // 
            this.通视分析ToolStripMenuItem.Name = "通视分析ToolStripMenuItem";
            this.通视分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.通视分析ToolStripMenuItem.Text = "通视分析";
            this.通视分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX5_1_Click);
            // 
            // 可视域分析ToolStripMenuItem
            // 
            this.可视域分析ToolStripMenuItem.Name = "可视域分析ToolStripMenuItem";
            this.可视域分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.可视域分析ToolStripMenuItem.Text = "可视域分析";
            this.可视域分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX5_2_Click);
            // 
            // 可视包络分析ToolStripMenuItem
            // 
            this.可视包络分析ToolStripMenuItem.Name = "可视包络分析ToolStripMenuItem";
            this.可视包络分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.可视包络分析ToolStripMenuItem.Text = "可视包络分析";
            this.可视包络分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX5_3_Click);
            // 
            // 区域分析ToolStripMenuItem
            // 
            this.区域分析ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.缓冲区分析ToolStripMenuItem,
            this.附属物分析ToolStripMenuItem,
            this.无源淹没分析ToolStripMenuItem});
            this.区域分析ToolStripMenuItem.Name = "区域分析ToolStripMenuItem";
            this.区域分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.区域分析ToolStripMenuItem.Text = "区域分析";
            // 
            // 缓冲区分析ToolStripMenuItem
            // 
            this.缓冲区分析ToolStripMenuItem.Name = "缓冲区分析ToolStripMenuItem";
            this.缓冲区分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.缓冲区分析ToolStripMenuItem.Text = "缓冲区分析";
            this.缓冲区分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX6_1_Click);
            // 
            // 附属物分析ToolStripMenuItem
            // 
            this.附属物分析ToolStripMenuItem.Name = "附属物分析ToolStripMenuItem";
            this.附属物分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.附属物分析ToolStripMenuItem.Text = "附属物分析";
            this.附属物分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX6_2_Click);
            // 
            // 无源淹没分析ToolStripMenuItem
            // 
            this.无源淹没分析ToolStripMenuItem.Name = "无源淹没分析ToolStripMenuItem";
            this.无源淹没分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.无源淹没分析ToolStripMenuItem.Text = "无源淹没分析";
            this.无源淹没分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemFX6_3_Click);
            // 
            // 清除分析ToolStripMenuItem
            // 
            this.清除分析ToolStripMenuItem.Name = "清除分析ToolStripMenuItem";
            this.清除分析ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.清除分析ToolStripMenuItem.Text = "清除分析";
            this.清除分析ToolStripMenuItem.Click += new System.EventHandler(this.buttonItemClear_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.layerMarkerTree);
            this.panel3.Location = new System.Drawing.Point(342, 20);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(178, 230);
            this.panel3.TabIndex = 5;
            this.panel3.Visible = false;
            // 
            // layerMarkerTree
            // 
            this.layerMarkerTree.CheckBoxes = true;
            this.layerMarkerTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerMarkerTree.ItemHeight = 18;
            this.layerMarkerTree.Location = new System.Drawing.Point(0, 0);
            this.layerMarkerTree.Name = "layerMarkerTree";
            this.layerMarkerTree.Size = new System.Drawing.Size(178, 230);
            this.layerMarkerTree.TabIndex = 0;
            this.layerMarkerTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.layerMarkerTree_AfterCheck);
            this.layerMarkerTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.layerMarkerTree_NodeMouseClick);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.panel2);
            this.panelEx1.Controls.Add(this.panel4);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(574, 440);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Text = "panelEx1";
            // 
            // panelOfTable
            // 
            this.panelOfTable.AccessibleDescription = "";
            this.panelOfTable.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelOfTable.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelOfTable.Controls.Add(this.dataGridViewX1);
            this.panelOfTable.Controls.Add(this.statusStrip2);
            this.panelOfTable.Controls.Add(this.expandableSplitter2);
            this.panelOfTable.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOfTable.Location = new System.Drawing.Point(0, 414);
            this.panelOfTable.Name = "panelOfTable";
            this.panelOfTable.Size = new System.Drawing.Size(1147, 92);
            // 
            // 
            // 
            this.panelOfTable.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelOfTable.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelOfTable.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelOfTable.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelOfTable.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelOfTable.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelOfTable.Style.GradientAngle = 90;
            this.panelOfTable.TabIndex = 3;
            this.panelOfTable.Text = "panelEx6";
            this.panelOfTable.Visible = false;
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dataGridViewX1.Location = new System.Drawing.Point(0, 5);
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.ReadOnly = true;
            this.dataGridViewX1.RowTemplate.Height = 23;
            this.dataGridViewX1.Size = new System.Drawing.Size(1147, 61);
            this.dataGridViewX1.TabIndex = 13;
            this.dataGridViewX1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewX1_MouseClick);
            this.dataGridViewX1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewX1_MouseDoubleClick);
            // 
            // statusStrip2
            // 
            this.statusStrip2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripNumbers,
            this.toolStripStatusLabel5,
            this.toolStripFeatureLength,
            this.toolStripStatusLabel8,
            this.toolStripDropDownButton3});
            this.statusStrip2.Location = new System.Drawing.Point(0, 66);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(1147, 26);
            this.statusStrip2.SizingGrip = false;
            this.statusStrip2.TabIndex = 12;
            this.statusStrip2.Text = "statusStrip2";
            // 
            // toolStripNumbers
            // 
            this.toolStripNumbers.Name = "toolStripNumbers";
            this.toolStripNumbers.Size = new System.Drawing.Size(56, 21);
            this.toolStripNumbers.Text = "管线类型";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(15, 21);
            this.toolStripStatusLabel5.Text = " |";
            // 
            // toolStripFeatureLength
            // 
            this.toolStripFeatureLength.Name = "toolStripFeatureLength";
            this.toolStripFeatureLength.Size = new System.Drawing.Size(56, 21);
            this.toolStripFeatureLength.Text = "管线长度";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(19, 21);
            this.toolStripStatusLabel8.Text = " | ";
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.toolStripDropDownButton3.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripDropDownButton3.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton3.Image")));
            this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Size = new System.Drawing.Size(75, 21);
            this.toolStripDropDownButton3.Text = "导出xls文件";
            this.toolStripDropDownButton3.Click += new System.EventHandler(this.toolStripDropDownButton3_Click);
            // 
            // expandableSplitter2
            // 
            this.expandableSplitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.expandableSplitter2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter2.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter2.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandableSplitter2.ExpandableControl = this.panelOfTable;
            this.expandableSplitter2.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter2.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter2.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(57)))), ((int)(((byte)(120)))));
            this.expandableSplitter2.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.expandableSplitter2.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(57)))), ((int)(((byte)(120)))));
            this.expandableSplitter2.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.expandableSplitter2.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(246)))));
            this.expandableSplitter2.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter2.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(200)))), ((int)(((byte)(103)))));
            this.expandableSplitter2.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(226)))), ((int)(((byte)(135)))));
            this.expandableSplitter2.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter2.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter2.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter2.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter2.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(57)))), ((int)(((byte)(120)))));
            this.expandableSplitter2.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.expandableSplitter2.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter2.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter2.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(246)))));
            this.expandableSplitter2.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter2.Location = new System.Drawing.Point(0, 0);
            this.expandableSplitter2.Name = "expandableSplitter2";
            this.expandableSplitter2.Size = new System.Drawing.Size(1147, 5);
            this.expandableSplitter2.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter2.TabIndex = 10;
            this.expandableSplitter2.TabStop = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FlyToMenu,
            this.LightMenu,
            this.AllLightMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 70);
            // 
            // FlyToMenu
            // 
            this.FlyToMenu.Name = "FlyToMenu";
            this.FlyToMenu.Size = new System.Drawing.Size(124, 22);
            this.FlyToMenu.Text = "定位";
            this.FlyToMenu.Click += new System.EventHandler(this.FlyToMenu_Click);
            // 
            // LightMenu
            // 
            this.LightMenu.Name = "LightMenu";
            this.LightMenu.Size = new System.Drawing.Size(124, 22);
            this.LightMenu.Text = "单个闪烁";
            this.LightMenu.Click += new System.EventHandler(this.LightMenu_Click);
            // 
            // AllLightMenuItem
            // 
            this.AllLightMenuItem.Name = "AllLightMenuItem";
            this.AllLightMenuItem.Size = new System.Drawing.Size(124, 22);
            this.AllLightMenuItem.Text = "全部闪烁";
            this.AllLightMenuItem.Visible = false;
            this.AllLightMenuItem.Click += new System.EventHandler(this.AllLightMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // layerNodeContexMenu
            // 
            this.layerNodeContexMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefreshLayerFeatureListMenuItem,
            this.MoveUp,
            this.MoveDown,
            this.RemoveLayer,
            this.FeatureAddLayerMenuItem,
            this.LayerSelectableMenuItem,
            this.LayerEditableMenuItem,
            this.SaveLayerMenuItem,
            this.SaveAsLayerMenuItem,
            this.LayerOpaqueMenuItem,
            this.MenuItemObjectVisibleDist,
            this.MenuItemVisiblePixelSize});
            this.layerNodeContexMenu.Name = "layerNodeContexMenu";
            this.layerNodeContexMenu.Size = new System.Drawing.Size(149, 268);
            this.layerNodeContexMenu.Text = "用户管理";
            // 
            // RefreshLayerFeatureListMenuItem
            // 
            this.RefreshLayerFeatureListMenuItem.Name = "RefreshLayerFeatureListMenuItem";
            this.RefreshLayerFeatureListMenuItem.Size = new System.Drawing.Size(148, 22);
            this.RefreshLayerFeatureListMenuItem.Text = "刷新列表";
            this.RefreshLayerFeatureListMenuItem.Visible = false;
            // 
            // MoveUp
            // 
            this.MoveUp.Name = "MoveUp";
            this.MoveUp.Size = new System.Drawing.Size(148, 22);
            this.MoveUp.Text = "上移";
            this.MoveUp.Visible = false;
            // 
            // MoveDown
            // 
            this.MoveDown.Name = "MoveDown";
            this.MoveDown.Size = new System.Drawing.Size(148, 22);
            this.MoveDown.Text = "下移";
            this.MoveDown.Visible = false;
            // 
            // RemoveLayer
            // 
            this.RemoveLayer.Name = "RemoveLayer";
            this.RemoveLayer.Size = new System.Drawing.Size(148, 22);
            this.RemoveLayer.Text = "移除图层";
            this.RemoveLayer.Visible = false;
            // 
            // FeatureAddLayerMenuItem
            // 
            this.FeatureAddLayerMenuItem.Name = "FeatureAddLayerMenuItem";
            this.FeatureAddLayerMenuItem.Size = new System.Drawing.Size(148, 22);
            this.FeatureAddLayerMenuItem.Text = "目标图层";
            this.FeatureAddLayerMenuItem.Visible = false;
            this.FeatureAddLayerMenuItem.Click += new System.EventHandler(this.FeatureAddLayerMenuItem_Click);
        }
    }
}
