/*
 * Configures menu items, context menus, print preview and the ribbon's panels, bars and buttons,
 * wiring their click handlers.
 */
#region Using directives
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace Zallavo
{
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Each field it configures must already be constructed, or the property assignments throw
        /// NullReferenceException.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.LayerSelectableMenuItem.Name = "LayerSelectableMenuItem";
            this.LayerSelectableMenuItem.Size = new System.Drawing.Size(148, 22);
            this.LayerSelectableMenuItem.Text = "可选择";
            this.LayerSelectableMenuItem.Click += new System.EventHandler(this.LayerSelectableMenuItem_Click);
            // LayerEditableMenuItem
            this.LayerEditableMenuItem.Name = "LayerEditableMenuItem";
            this.LayerEditableMenuItem.Size = new System.Drawing.Size(148, 22);
            this.LayerEditableMenuItem.Text = "可编辑";
            this.LayerEditableMenuItem.Click += new System.EventHandler(this.LayerEditableMenuItem_Click);
            // SaveLayerMenuItem
            this.SaveLayerMenuItem.Name = "SaveLayerMenuItem";
            this.SaveLayerMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SaveLayerMenuItem.Text = "保存";
            this.SaveLayerMenuItem.Click += new System.EventHandler(this.SaveLayerMenuItem_Click);
            // SaveAsLayerMenuItem
            this.SaveAsLayerMenuItem.Name = "SaveAsLayerMenuItem";
            this.SaveAsLayerMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SaveAsLayerMenuItem.Text = "另存为...";
            this.SaveAsLayerMenuItem.Visible = false;
            // LayerOpaqueMenuItem
            this.LayerOpaqueMenuItem.Name = "LayerOpaqueMenuItem";
            this.LayerOpaqueMenuItem.Size = new System.Drawing.Size(148, 22);
            this.LayerOpaqueMenuItem.Text = "图层透明度";
            this.LayerOpaqueMenuItem.Visible = false;
            // MenuItemObjectVisibleDist
            this.MenuItemObjectVisibleDist.Name = "MenuItemObjectVisibleDist";
            this.MenuItemObjectVisibleDist.Size = new System.Drawing.Size(148, 22);
            this.MenuItemObjectVisibleDist.Text = "对象可见距离";
            this.MenuItemObjectVisibleDist.Visible = false;
            // MenuItemVisiblePixelSize
            this.MenuItemVisiblePixelSize.Name = "MenuItemVisiblePixelSize";
            this.MenuItemVisiblePixelSize.Size = new System.Drawing.Size(148, 22);
            this.MenuItemVisiblePixelSize.Text = "对象可见像素";
            this.MenuItemVisiblePixelSize.Visible = false;
            // controlContainerItem4
            this.controlContainerItem4.AllowItemResize = true;
            this.controlContainerItem4.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem4.Name = "controlContainerItem4";
            this.controlContainerItem4.Text = "controlContainerItem4";
            // comboItem4
            this.comboItem4.Text = "6";
            // comboItem5
            this.comboItem5.Text = "7";
            // comboItem6
            this.comboItem6.Text = "8";
            // comboItem7
            this.comboItem7.Text = "9";
            // comboItem8
            this.comboItem8.Text = "10";
            // comboItem9
            this.comboItem9.Text = "11";
            // comboItem10
            this.comboItem10.Text = "12";
            // comboItem11
            this.comboItem11.Text = "13";
            // comboItem12
            this.comboItem12.Text = "14";
            // superTooltip1
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            // buttonItem16
            this.buttonItem16.Name = "buttonItem16";
            this.buttonItem16.Text = "挖方量分析";
            // buttonItem26
            this.buttonItem26.Name = "buttonItem26";
            this.buttonItem26.Text = "多边形挖坑";
            // printDocument1
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // contextMenuStrip2
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.删除ToolStripMenuItem1});
            this.contextMenuStrip2.Name = "cmsMarker";
            this.contextMenuStrip2.Size = new System.Drawing.Size(125, 48);
            // toolStripMenuItem1
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem1.Text = "刷新列表";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 删除ToolStripMenuItem1
            this.删除ToolStripMenuItem1.Name = "删除ToolStripMenuItem1";
            this.删除ToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.删除ToolStripMenuItem1.Text = "移除所有";
            this.删除ToolStripMenuItem1.Click += new System.EventHandler(this.删除ToolStripMenuItem1_Click);
            // contextMenuStrip3
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.contextMenuStrip3.Name = "cmsMarker";
            this.contextMenuStrip3.Size = new System.Drawing.Size(101, 26);
            // toolStripMenuItem2
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem2.Text = "删除";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // printPreviewDialog1
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // contextMenuStripDeleteLayerNode
            this.contextMenuStripDeleteLayerNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem2,
            this.可编辑ToolStripMenuItem,
            this.保存ToolStripMenuItem});
            this.contextMenuStripDeleteLayerNode.Name = "contextMenuStripDeleteLayerNode";
            this.contextMenuStripDeleteLayerNode.Size = new System.Drawing.Size(113, 70);
            // 删除ToolStripMenuItem2
            this.删除ToolStripMenuItem2.Name = "删除ToolStripMenuItem2";
            this.删除ToolStripMenuItem2.Size = new System.Drawing.Size(112, 22);
            this.删除ToolStripMenuItem2.Text = "删除";
            this.删除ToolStripMenuItem2.Click += new System.EventHandler(this.删除ToolStripMenuItem2_Click);
            // 可编辑ToolStripMenuItem
            this.可编辑ToolStripMenuItem.Name = "可编辑ToolStripMenuItem";
            this.可编辑ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.可编辑ToolStripMenuItem.Text = "可编辑";
            this.可编辑ToolStripMenuItem.Click += new System.EventHandler(this.可编辑ToolStripMenuItem_Click);
            // 保存ToolStripMenuItem
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // ribbonControl1
            this.ribbonControl1.BackColor = System.Drawing.SystemColors.Control;
            this.ribbonControl1.BackgroundStyle.Class = "";
            this.ribbonControl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl1.Controls.Add(this.ribbonPanel2);
            this.ribbonControl1.Controls.Add(this.ribbonPanel3);
            this.ribbonControl1.Controls.Add(this.ribbonPanel7);
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            this.ribbonControl1.Controls.Add(this.ribbonPanel15);
            this.ribbonControl1.Controls.Add(this.ribbonPanel8);
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonTabItem1,
            this.ribbonTabItem14,
            this.ribbonTabItem2,
            this.ribbonTabItem5,
            this.ribbonTabItem7,
            this.ribbonTabItem8});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Location = new System.Drawing.Point(0, 82);
            this.ribbonControl1.MdiSystemItemVisible = false;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.ribbonControl1.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem19});
            this.ribbonControl1.Size = new System.Drawing.Size(1328, 97);
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonControl1.SystemText.MaximizeRibbonText = "&Maximize the Ribbon";
            this.ribbonControl1.SystemText.MinimizeRibbonText = "Mi&nimize the Ribbon";
            this.ribbonControl1.SystemText.QatAddItemText = "&Add to Quick Access Toolbar";
            this.ribbonControl1.SystemText.QatCustomizeMenuLabel = "<b>Customize Quick Access Toolbar</b>";
            this.ribbonControl1.SystemText.QatCustomizeText = "&Customize Quick Access Toolbar...";
            this.ribbonControl1.SystemText.QatDialogAddButton = "&Add >>";
            this.ribbonControl1.SystemText.QatDialogCancelButton = "Cancel";
            this.ribbonControl1.SystemText.QatDialogCaption = "Customize Quick Access Toolbar";
            this.ribbonControl1.SystemText.QatDialogCategoriesLabel = "&Choose commands from:";
            this.ribbonControl1.SystemText.QatDialogOkButton = "OK";
            this.ribbonControl1.SystemText.QatDialogPlacementCheckbox = "&Place Quick Access Toolbar below the Ribbon";
            this.ribbonControl1.SystemText.QatDialogRemoveButton = "&Remove";
            this.ribbonControl1.SystemText.QatPlaceAboveRibbonText = "&Place Quick Access Toolbar above the Ribbon";
            this.ribbonControl1.SystemText.QatPlaceBelowRibbonText = "&Place Quick Access Toolbar below the Ribbon";
            this.ribbonControl1.SystemText.QatRemoveItemText = "&Remove from Quick Access Toolbar";
            this.ribbonControl1.TabGroupHeight = 14;
            this.ribbonControl1.TabGroups.AddRange(new DevComponents.DotNetBar.RibbonTabItemGroup[] {
            this.ribbonTabItemGroup1});
            this.ribbonControl1.TabIndex = 23;
            this.ribbonControl1.Text = "ribbonControl1";
            this.ribbonControl1.UseCustomizeDialog = false;
            // ribbonPanel2
            this.ribbonPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel2.Controls.Add(this.ribbonBar4);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel2.Location = new System.Drawing.Point(0, 33);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel2.Size = new System.Drawing.Size(1328, 62);
            this.ribbonPanel2.Style.Class = "";
            this.ribbonPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel2.StyleMouseDown.Class = "";
            this.ribbonPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel2.StyleMouseOver.Class = "";
            this.ribbonPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel2.TabIndex = 39;
            // ribbonBar4
            this.ribbonBar4.AutoOverflowEnabled = true;
            this.ribbonBar4.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar4.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.BackgroundStyle.Class = "";
            this.ribbonBar4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.ContainerControlProcessDialogKey = true;
            this.ribbonBar4.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_TaskManager,
            this.buttonItem_OnlineTask,
            this.buttonItem_Event});
            this.ribbonBar4.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar4.Name = "ribbonBar4";
            this.ribbonBar4.Size = new System.Drawing.Size(211, 59);
            this.ribbonBar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar4.TabIndex = 0;
            this.ribbonBar4.Text = "ribbonBar4";
            this.ribbonBar4.TitleStyle.Class = "";
            this.ribbonBar4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.TitleStyleMouseOver.Class = "";
            this.ribbonBar4.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.TitleVisible = false;
            // buttonItem_TaskManager
            this.buttonItem_TaskManager.Image = global::Zallavo.Properties.Resources._24x24icon__2__76;
            this.buttonItem_TaskManager.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_TaskManager.Name = "buttonItem_TaskManager";
            this.buttonItem_TaskManager.SubItemsExpandWidth = 14;
            this.buttonItem_TaskManager.Text = "工单管理";
            this.buttonItem_TaskManager.Click += new System.EventHandler(this.buttonItem_TaskManager_Click);
            // buttonItem_OnlineTask
            this.buttonItem_OnlineTask.Image = global::Zallavo.Properties.Resources._24x24icon__2__69;
            this.buttonItem_OnlineTask.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_OnlineTask.Name = "buttonItem_OnlineTask";
            this.buttonItem_OnlineTask.SubItemsExpandWidth = 14;
            this.buttonItem_OnlineTask.Text = "在线任务";
            this.buttonItem_OnlineTask.Click += new System.EventHandler(this.buttonItem_OnlineTask_Click);
            // buttonItem_Event
            this.buttonItem_Event.Image = global::Zallavo.Properties.Resources._24x24icon__2__72;
            this.buttonItem_Event.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_Event.Name = "buttonItem_Event";
            this.buttonItem_Event.SubItemsExpandWidth = 14;
            this.buttonItem_Event.Text = "事件管理";
            this.buttonItem_Event.Click += new System.EventHandler(this.buttonItem_Event_Click);
            // ribbonPanel3
            this.ribbonPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel3.Controls.Add(this.ribbonBar3);
            this.ribbonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel3.Location = new System.Drawing.Point(0, 33);
            this.ribbonPanel3.Name = "ribbonPanel3";
            this.ribbonPanel3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel3.Size = new System.Drawing.Size(1328, 62);
            this.ribbonPanel3.Style.Class = "";
            this.ribbonPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel3.StyleMouseDown.Class = "";
            this.ribbonPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel3.StyleMouseOver.Class = "";
            this.ribbonPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel3.TabIndex = 40;
            this.ribbonPanel3.Visible = false;
            // ribbonBar3
            this.ribbonBar3.AutoOverflowEnabled = true;
            this.ribbonBar3.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar3.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.BackgroundStyle.Class = "";
            this.ribbonBar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.ContainerControlProcessDialogKey = true;
            this.ribbonBar3.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btn_device,
            this.btn_Person,
            this.btn_constructMap,
            this.buttonItem9});
            this.ribbonBar3.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar3.Name = "ribbonBar3";
            this.ribbonBar3.Size = new System.Drawing.Size(296, 59);
            this.ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar3.TabIndex = 0;
            this.ribbonBar3.TitleStyle.Class = "";
            this.ribbonBar3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.TitleStyleMouseOver.Class = "";
            this.ribbonBar3.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.TitleVisible = false;
            // btn_device
            this.btn_device.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn_device.Image = global::Zallavo.Properties.Resources._24X24__2__02;
            this.btn_device.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_device.Name = "btn_device";
            this.btn_device.SubItemsExpandWidth = 14;
            this.btn_device.Text = "探测仪管理";
            this.btn_device.Click += new System.EventHandler(this.btn_device_Click);
            // btn_Person
            this.btn_Person.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn_Person.Image = global::Zallavo.Properties.Resources._24x24icon_05_hover1;
            this.btn_Person.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_Person.Name = "btn_Person";
            this.btn_Person.SubItemsExpandWidth = 14;
            this.btn_Person.Text = "定位人员维护";
            this.btn_Person.Click += new System.EventHandler(this.btn_Person_Click);
            // btn_constructMap
            this.btn_constructMap.Image = global::Zallavo.Properties.Resources._24x24icon_04_hover;
            this.btn_constructMap.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_constructMap.Name = "btn_constructMap";
            this.btn_constructMap.SubItemsExpandWidth = 14;
            this.btn_constructMap.Text = "导出施工图";
            this.btn_constructMap.Click += new System.EventHandler(this.btn_constructMap_Click);
            // buttonItem9
            this.buttonItem9.Image = global::Zallavo.Properties.Resources._24x24icon__2__10;
            this.buttonItem9.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem9.Name = "buttonItem9";
            this.buttonItem9.SubItemsExpandWidth = 14;
            this.buttonItem9.Text = "文档管理";
            this.buttonItem9.Click += new System.EventHandler(this.buttonItem9_Click);
            // ribbonPanel7
            this.ribbonPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel7.Controls.Add(this.ribbonBar5);
            this.ribbonPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel7.Location = new System.Drawing.Point(0, 33);
            this.ribbonPanel7.Name = "ribbonPanel7";
            this.ribbonPanel7.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel7.Size = new System.Drawing.Size(1328, 62);
            this.ribbonPanel7.Style.Class = "";
            this.ribbonPanel7.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel7.StyleMouseDown.Class = "";
            this.ribbonPanel7.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel7.StyleMouseOver.Class = "";
            this.ribbonPanel7.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel7.TabIndex = 41;
            this.ribbonPanel7.Visible = false;
            // ribbonBar5
            this.ribbonBar5.AutoOverflowEnabled = true;
            this.ribbonBar5.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar5.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.BackgroundStyle.Class = "";
            this.ribbonBar5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.ContainerControlProcessDialogKey = true;
            this.ribbonBar5.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btn_flag,
            this.slider4ground});
            this.ribbonBar5.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar5.Name = "ribbonBar5";
            this.ribbonBar5.Size = new System.Drawing.Size(427, 59);
            this.ribbonBar5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar5.TabIndex = 0;
            this.ribbonBar5.TitleStyle.Class = "";
            this.ribbonBar5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.TitleStyleMouseOver.Class = "";
            this.ribbonBar5.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.TitleVisible = false;
            // btn_flag
            this.btn_flag.Image = global::Zallavo.Properties.Resources._24x24icon_03_hover;
            this.btn_flag.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_flag.Name = "btn_flag";
            this.btn_flag.SubItemsExpandWidth = 14;
            this.btn_flag.Text = "标识器管理";
            this.btn_flag.Click += new System.EventHandler(this.btn_flag_Click);
            // slider4ground
            this.slider4ground.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Top;
            this.slider4ground.Name = "slider4ground";
            this.slider4ground.Text = "地面透明度";
            this.slider4ground.Value = 0;
            this.slider4ground.ValueChanged += new System.EventHandler(this.slider4ground_ValueChanged);
            // ribbonPanel1
            this.ribbonPanel1.AutoSize = true;
            this.ribbonPanel1.CanvasColor = System.Drawing.Color.Gray;
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel1.Controls.Add(this.ribbonBar21);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 33);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel1.Size = new System.Drawing.Size(1328, 62);
            this.ribbonPanel1.Style.Class = "";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.Class = "";
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.Class = "";
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.TabIndex = 1;
            this.ribbonPanel1.Visible = false;
            // ribbonBar21
            this.ribbonBar21.AutoOverflowEnabled = true;
            this.ribbonBar21.BackColor = System.Drawing.Color.White;
            this.ribbonBar21.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar21.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar21.BackgroundStyle.Class = "";
            this.ribbonBar21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar21.ContainerControlProcessDialogKey = true;
            this.ribbonBar21.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar21.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem87,
            this.buttonItem88,
            this.buttonItem27,
            this.sliderGroundTransSet1,
            this.buttonItem91,
            this.buttonItem1,
            this.btnlegendSet,
            this.buttonItem89});
            this.ribbonBar21.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar21.Name = "ribbonBar21";
            this.ribbonBar21.Size = new System.Drawing.Size(737, 59);
            this.ribbonBar21.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar21.TabIndex = 2;
            this.ribbonBar21.Text = "浏览模式";
            this.ribbonBar21.TitleStyle.Class = "";
            this.ribbonBar21.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar21.TitleStyleMouseOver.Class = "";
            this.ribbonBar21.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar21.TitleVisible = false;
            // buttonItem87
            this.buttonItem87.Image = global::Zallavo.Properties.Resources._24x24icon__2__86;
            this.buttonItem87.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem87.Name = "buttonItem87";
            this.buttonItem87.SubItemsExpandWidth = 14;
            this.buttonItem87.Text = "地上模式";
            this.buttonItem87.Click += new System.EventHandler(this.buttonItem87_Click);
            // buttonItem88
            this.buttonItem88.Image = global::Zallavo.Properties.Resources._24x24icon__2__87;
            this.buttonItem88.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem88.Name = "buttonItem88";
            this.buttonItem88.SubItemsExpandWidth = 14;
            this.buttonItem88.Text = "地下模式";
            this.buttonItem88.Click += new System.EventHandler(this.buttonItem88_Click);
            // buttonItem27
            this.buttonItem27.Image = global::Zallavo.Properties.Resources._24x24icon__2__88;
            this.buttonItem27.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem27.Name = "buttonItem27";
            this.buttonItem27.SubItemsExpandWidth = 14;
            this.buttonItem27.Text = "行走模式";
            this.buttonItem27.Click += new System.EventHandler(this.buttonItem27_Click);
            // buttonItem91
            this.buttonItem91.ForeColor = System.Drawing.Color.Black;
            this.buttonItem91.Image = global::Zallavo.Properties.Resources._24x24icon__2__92;
            this.buttonItem91.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem91.Name = "buttonItem91";
            this.buttonItem91.SubItemsExpandWidth = 14;
            this.buttonItem91.Text = "快速定位";
            this.buttonItem91.Click += new System.EventHandler(this.buttonItem91_Click);
            // buttonItem1
            this.buttonItem1.Image = global::Zallavo.Properties.Resources._24x24icon__2__94;
            this.buttonItem1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItemsExpandWidth = 14;
            this.buttonItem1.Text = "图层管理";
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // btnlegendSet
            this.btnlegendSet.Image = global::Zallavo.Properties.Resources._24x24icon__2__93;
            this.btnlegendSet.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnlegendSet.Name = "btnlegendSet";
            this.btnlegendSet.SubItemsExpandWidth = 14;
            this.btnlegendSet.Text = "图例";
            this.btnlegendSet.Click += new System.EventHandler(this.btnlegendSet_Click);
            // buttonItem89
            this.buttonItem89.Image = global::Zallavo.Properties.Resources._24x24icon__2__90;
            this.buttonItem89.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem89.Name = "buttonItem89";
            this.buttonItem89.SubItemsExpandWidth = 14;
            this.buttonItem89.Text = "全屏显示";
            this.buttonItem89.Visible = false;
            this.buttonItem89.Click += new System.EventHandler(this.buttonItem89_Click);
            // ribbonPanel15
            this.ribbonPanel15.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel15.Controls.Add(this.ribbonBar20);
            this.ribbonPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel15.Location = new System.Drawing.Point(0, 33);
            this.ribbonPanel15.Name = "ribbonPanel15";
            this.ribbonPanel15.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel15.Size = new System.Drawing.Size(1328, 62);
            this.ribbonPanel15.Style.Class = "";
            this.ribbonPanel15.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel15.StyleMouseDown.Class = "";
            this.ribbonPanel15.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel15.StyleMouseOver.Class = "";
            this.ribbonPanel15.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel15.TabIndex = 35;
            this.ribbonPanel15.Visible = false;
            // ribbonBar20
            this.ribbonBar20.AutoOverflowEnabled = true;
            this.ribbonBar20.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar20.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar20.BackgroundStyle.Class = "";
            this.ribbonBar20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar20.ContainerControlProcessDialogKey = true;
            this.ribbonBar20.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar20.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSJGL,
            this.buttonItemZTT,
            this.buttonItemSH,
            this.buttonItemXTGL,
            this.buttonItemClear,
            this.buttonItemTJ,
            this.buttonItemFX,
            this.buttonItemLS,
            this.buttonItemFXGJ,
            this.buttonItemBJ,
            this.buttonItemSearch,
            this.buttonItemBZ});
            this.ribbonBar20.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar20.Name = "ribbonBar20";
            this.ribbonBar20.Size = new System.Drawing.Size(791, 59);
            this.ribbonBar20.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar20.TabIndex = 0;
            this.ribbonBar20.TitleStyle.Class = "";
            this.ribbonBar20.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar20.TitleStyleMouseOver.Class = "";
            this.ribbonBar20.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar20.TitleVisible = false;
            // buttonItemSJGL
            this.buttonItemSJGL.AutoExpandOnClick = true;
            this.buttonItemSJGL.Image = global::Zallavo.Properties.Resources._24x24icon_08_hover;
            this.buttonItemSJGL.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemSJGL.Name = "buttonItemSJGL";
            this.buttonItemSJGL.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSJGL1,
            this.buttonItemSJGL2,
            this.buttonItemSJGL3,
            this.buttonItemSJGL4,
            this.buttonItemSJGL5,
            this.buttonItemSJGL6,
            this.buttonItemSJGL7,
            this.buttonItemSJGL8,
            this.buttonItemSJGL9});
            this.buttonItemSJGL.SubItemsExpandWidth = 14;
            this.buttonItemSJGL.Text = "数据管理";
            // buttonItemSJGL1
            this.buttonItemSJGL1.Name = "buttonItemSJGL1";
            // buttonItemSJGL2
            this.buttonItemSJGL2.Name = "buttonItemSJGL2";
            // buttonItemSJGL3
            this.buttonItemSJGL3.Name = "buttonItemSJGL3";
            // buttonItemSJGL4
            this.buttonItemSJGL4.Name = "buttonItemSJGL4";
            // buttonItemSJGL5
            this.buttonItemSJGL5.Image = global::Zallavo.Properties.Resources._24x24icon__2__70;
            this.buttonItemSJGL5.Name = "buttonItemSJGL5";
            this.buttonItemSJGL5.Text = "坐标转换";
            this.buttonItemSJGL5.Click += new System.EventHandler(this.buttonItemSJGL5_Click);
            // buttonItemSJGL6
            this.buttonItemSJGL6.Image = global::Zallavo.Properties.Resources._24x24icon__2__71;
            this.buttonItemSJGL6.Name = "buttonItemSJGL6";
            this.buttonItemSJGL6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSJGL6_1,
            this.buttonItemSJGL6_2});
            this.buttonItemSJGL6.Text = "元数据管理";
            // buttonItemSJGL6_1
            this.buttonItemSJGL6_1.Name = "buttonItemSJGL6_1";
            this.buttonItemSJGL6_1.Text = "元数据基本管理";
            this.buttonItemSJGL6_1.Click += new System.EventHandler(this.buttonItemSJGL6_1_Click);
            // buttonItemSJGL6_2
            this.buttonItemSJGL6_2.Name = "buttonItemSJGL6_2";
            this.buttonItemSJGL6_2.Text = "元数据查询管理";
            this.buttonItemSJGL6_2.Click += new System.EventHandler(this.buttonItemSJGL6_2_Click);
            // buttonItemSJGL7
            this.buttonItemSJGL7.Image = global::Zallavo.Properties.Resources._24x24icon__2__72;
            this.buttonItemSJGL7.Name = "buttonItemSJGL7";
            this.buttonItemSJGL7.Text = "操作日志管理";
            this.buttonItemSJGL7.Click += new System.EventHandler(this.buttonItemSJGL7_Click);
            // buttonItemSJGL8
            this.buttonItemSJGL8.Image = global::Zallavo.Properties.Resources._24x24icon__2__73;
            this.buttonItemSJGL8.Name = "buttonItemSJGL8";
            this.buttonItemSJGL8.Text = "数据字典管理";
            this.buttonItemSJGL8.Click += new System.EventHandler(this.buttonItemSJGL8_Click);
            // buttonItemSJGL9
            this.buttonItemSJGL9.Image = global::Zallavo.Properties.Resources._24x24icon__2__74;
            this.buttonItemSJGL9.Name = "buttonItemSJGL9";
            this.buttonItemSJGL9.Text = "数据备份";
            this.buttonItemSJGL9.Visible = false;
            this.buttonItemSJGL9.Click += new System.EventHandler(this.buttonItemSJGL9_Click);
            // buttonItemZTT
            this.buttonItemZTT.AutoExpandOnClick = true;
            this.buttonItemZTT.Image = global::Zallavo.Properties.Resources._24x24icon_11_hover;
            this.buttonItemZTT.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemZTT.Name = "buttonItemZTT";
            this.buttonItemZTT.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemZTT1,
            this.buttonItemZTT2,
            this.buttonItemZTT3,
            this.buttonItemZTT4,
            this.buttonItemZTT5});
            this.buttonItemZTT.SubItemsExpandWidth = 14;
            this.buttonItemZTT.Text = "专题图管理";
            // buttonItemZTT1
            this.buttonItemZTT1.Image = global::Zallavo.Properties.Resources._24x24icon__2__55;
            this.buttonItemZTT1.Name = "buttonItemZTT1";
            this.buttonItemZTT1.Text = "统计数据";
            this.buttonItemZTT1.Visible = false;
            this.buttonItemZTT1.Click += new System.EventHandler(this.buttonItemZTT1_Click);
            // buttonItemZTT2
            this.buttonItemZTT2.Image = global::Zallavo.Properties.Resources._24x24icon__2__56;
            this.buttonItemZTT2.Name = "buttonItemZTT2";
            this.buttonItemZTT2.Text = "热点功能统计";
            this.buttonItemZTT2.Click += new System.EventHandler(this.buttonItemZTT2_Click);
            // buttonItemZTT3
            this.buttonItemZTT3.Image = global::Zallavo.Properties.Resources._24x24icon__2__61;
            this.buttonItemZTT3.Name = "buttonItemZTT3";
            this.buttonItemZTT3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemZTT3_1,
            this.buttonItemZTT3_2,
            this.buttonItemZTT3_3});
            this.buttonItemZTT3.Text = "专题图申请";
            this.buttonItemZTT3.Visible = false;
            // buttonItemZTT3_1
            this.buttonItemZTT3_1.Name = "buttonItemZTT3_1";
            this.buttonItemZTT3_1.Text = "专题图申请";
            this.buttonItemZTT3_1.Click += new System.EventHandler(this.buttonItemZTT3_1_Click);
            // buttonItemZTT3_2
            this.buttonItemZTT3_2.Name = "buttonItemZTT3_2";
            this.buttonItemZTT3_2.Text = "待审核申请";
            this.buttonItemZTT3_2.Click += new System.EventHandler(this.buttonItemZTT3_2_Click);
            // buttonItemZTT3_3
            this.buttonItemZTT3_3.Name = "buttonItemZTT3_3";
            this.buttonItemZTT3_3.Text = "已审核申请";
            this.buttonItemZTT3_3.Click += new System.EventHandler(this.buttonItemZTT3_3_Click);
            // buttonItemZTT4
            this.buttonItemZTT4.Image = global::Zallavo.Properties.Resources._24x24icon__2__108;
            this.buttonItemZTT4.Name = "buttonItemZTT4";
            this.buttonItemZTT4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemZTT4_1,
            this.buttonItemZTT4_2,
            this.buttonItemZTT4_3});
            this.buttonItemZTT4.Text = "打印申请";
            this.buttonItemZTT4.Visible = false;
            // buttonItemZTT4_1
            this.buttonItemZTT4_1.Name = "buttonItemZTT4_1";
            this.buttonItemZTT4_1.Text = "打印申请";
            this.buttonItemZTT4_1.Click += new System.EventHandler(this.buttonItemZTT4_1_Click);
            // buttonItemZTT4_2
            this.buttonItemZTT4_2.Name = "buttonItemZTT4_2";
            this.buttonItemZTT4_2.Text = "待审核申请";
            this.buttonItemZTT4_2.Click += new System.EventHandler(this.buttonItemZTT4_2_Click);
            // buttonItemZTT4_3
            this.buttonItemZTT4_3.Name = "buttonItemZTT4_3";
            this.buttonItemZTT4_3.Text = "已审核申请";
            this.buttonItemZTT4_3.Click += new System.EventHandler(this.buttonItemZTT4_3_Click);
            // buttonItemZTT5
            this.buttonItemZTT5.Image = global::Zallavo.Properties.Resources._24x24icon__2__44;
            this.buttonItemZTT5.Name = "buttonItemZTT5";
            this.buttonItemZTT5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemZTT5_1,
            this.buttonItemZTT5_2,
            this.buttonItemZTT5_3});
            this.buttonItemZTT5.Text = "拷贝申请";
            this.buttonItemZTT5.Visible = false;
            // buttonItemZTT5_1
            this.buttonItemZTT5_1.Name = "buttonItemZTT5_1";
            this.buttonItemZTT5_1.Text = "拷贝申请";
            this.buttonItemZTT5_1.Click += new System.EventHandler(this.buttonItemZTT5_1_Click);
            // buttonItemZTT5_2
            this.buttonItemZTT5_2.Name = "buttonItemZTT5_2";
            this.buttonItemZTT5_2.Text = "待审核申请";
            this.buttonItemZTT5_2.Click += new System.EventHandler(this.buttonItemZTT5_2_Click);
            // buttonItemZTT5_3
            this.buttonItemZTT5_3.Name = "buttonItemZTT5_3";
            this.buttonItemZTT5_3.Text = "已审核申请";
            this.buttonItemZTT5_3.Click += new System.EventHandler(this.buttonItemZTT5_3_Click);
            // buttonItemSH
            this.buttonItemSH.AutoExpandOnClick = true;
            this.buttonItemSH.Image = global::Zallavo.Properties.Resources._24x24icon_09_hover;
            this.buttonItemSH.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemSH.Name = "buttonItemSH";
            this.buttonItemSH.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem5,
            this.buttonItem6,
            this.buttonItem7,
            this.buttonItem2,
            this.buttonItemSH5,
            this.buttonItemSH1,
            this.buttonItemSH2,
            this.buttonItemSH3,
            this.buttonItemSH4,
            this.buttonItem4});
            this.buttonItemSH.SubItemsExpandWidth = 14;
            this.buttonItemSH.Text = "模拟规划";
            // buttonItem5
            this.buttonItem5.Image = global::Zallavo.Properties.Resources._24x24icon__2__96;
            this.buttonItem5.Name = "buttonItem5";
            this.buttonItem5.Text = "创建管段";
            // buttonItem6
            this.buttonItem6.Image = global::Zallavo.Properties.Resources._24x24icon__2__97;
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Text = "创建附属物";
            this.buttonItem6.Click += new System.EventHandler(this.buttonItemBJ2_Click);
            // buttonItem7
            this.buttonItem7.Image = global::Zallavo.Properties.Resources._24x24icon__2__98;
            this.buttonItem7.Name = "buttonItem7";
            this.buttonItem7.Text = "创建特征管点";
            this.buttonItem7.Click += new System.EventHandler(this.buttonItemBJ3_Click);
            // buttonItem2
            this.buttonItem2.Image = global::Zallavo.Properties.Resources._24x24icon__2__99;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "绘制城市七线";
            this.buttonItem2.Click += new System.EventHandler(this.buttonItemBJ4_Click);
            // buttonItemSH5
            this.buttonItemSH5.Image = global::Zallavo.Properties.Resources._24x24icon__2__61;
            this.buttonItemSH5.Name = "buttonItemSH5";
            this.buttonItemSH5.Text = "综合规划区域审查";
            this.buttonItemSH5.Click += new System.EventHandler(this.buttonItemSH5_Click);
            // buttonItemSH1
            this.buttonItemSH1.Image = global::Zallavo.Properties.Resources._24x24icon__2__57;
            this.buttonItemSH1.Name = "buttonItemSH1";
            this.buttonItemSH1.Text = "碰撞审查";
            this.buttonItemSH1.Click += new System.EventHandler(this.buttonItemSH1_Click);
            // buttonItemSH2
            this.buttonItemSH2.Image = global::Zallavo.Properties.Resources._24x24icon__2__60;
            this.buttonItemSH2.Name = "buttonItemSH2";
            this.buttonItemSH2.Text = "覆土审查";
            this.buttonItemSH2.Click += new System.EventHandler(this.buttonItemSH2_Click);
            // buttonItemSH3
            this.buttonItemSH3.Image = global::Zallavo.Properties.Resources._24x24icon__2__58;
            this.buttonItemSH3.Name = "buttonItemSH3";
            this.buttonItemSH3.Text = "水平净距审查";
            this.buttonItemSH3.Click += new System.EventHandler(this.buttonItemSH3_Click);
            // buttonItemSH4
            this.buttonItemSH4.Image = global::Zallavo.Properties.Resources._24x24icon__2__59;
            this.buttonItemSH4.Name = "buttonItemSH4";
            this.buttonItemSH4.Text = "垂直净距审查";
            this.buttonItemSH4.Click += new System.EventHandler(this.buttonItemSH4_Click);
            // buttonItem4
            this.buttonItem4.Image = global::Zallavo.Properties.Resources._24x24icon__2__85;
            this.buttonItem4.Name = "buttonItem4";
            this.buttonItem4.Text = "删除";
            this.buttonItem4.Click += new System.EventHandler(this.buttonItemBJ13_Click);
            // buttonItemXTGL
            this.buttonItemXTGL.AutoExpandOnClick = true;
            this.buttonItemXTGL.Image = global::Zallavo.Properties.Resources._24x24icon_13_hover;
            this.buttonItemXTGL.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemXTGL.Name = "buttonItemXTGL";
            this.buttonItemXTGL.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemXT1,
            this.buttonItemXT2,
            this.buttonItemXT3,
            this.buttonItemXT4});
            this.buttonItemXTGL.SubItemsExpandWidth = 14;
            this.buttonItemXTGL.Text = "系统管理";
            // buttonItemXT1
            this.buttonItemXT1.Image = global::Zallavo.Properties.Resources.yh2_副本;
            this.buttonItemXT1.Name = "buttonItemXT1";
            this.buttonItemXT1.Text = "权限管理";
            this.buttonItemXT1.Click += new System.EventHandler(this.buttonItemXT1_Click);
            // buttonItemXT2
            this.buttonItemXT2.Image = global::Zallavo.Properties.Resources._24x24icon__2__71;
            this.buttonItemXT2.Name = "buttonItemXT2";
            this.buttonItemXT2.Text = "数据库管理";
            this.buttonItemXT2.Click += new System.EventHandler(this.buttonItemXT2_Click);
            // buttonItemXT3
            this.buttonItemXT3.Image = global::Zallavo.Properties.Resources._24x24icon__2__118;
            this.buttonItemXT3.Name = "buttonItemXT3";
            this.buttonItemXT3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemXT3_1,
            this.buttonItemXT3_2});
            this.buttonItemXT3.Text = "用户管理";
            // buttonItemXT3_1
            this.buttonItemXT3_1.Name = "buttonItemXT3_1";
            this.buttonItemXT3_1.Text = "用户列表";
            this.buttonItemXT3_1.Click += new System.EventHandler(this.buttonItemXT3_1_Click);
            // buttonItemXT3_2
            this.buttonItemXT3_2.Name = "buttonItemXT3_2";
            this.buttonItemXT3_2.Text = "创建新用户";
            this.buttonItemXT3_2.Click += new System.EventHandler(this.buttonItemXT3_2_Click);
            // buttonItemXT4
            this.buttonItemXT4.Image = global::Zallavo.Properties.Resources._24x24icon__2__88;
            this.buttonItemXT4.Name = "buttonItemXT4";
            this.buttonItemXT4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemXT4_1,
            this.buttonItemXT4_2});
            this.buttonItemXT4.Text = "APP人员管理";
            this.buttonItemXT4.Visible = false;
            // buttonItemXT4_1
            this.buttonItemXT4_1.Name = "buttonItemXT4_1";
            this.buttonItemXT4_1.Text = "增加人员";
            this.buttonItemXT4_1.Click += new System.EventHandler(this.buttonItemXT4_1_Click);
            // buttonItemXT4_2
            this.buttonItemXT4_2.Name = "buttonItemXT4_2";
            this.buttonItemXT4_2.Text = "人员修改";
            this.buttonItemXT4_2.Click += new System.EventHandler(this.buttonItemXT4_2_Click);
            // buttonItemClear
            this.buttonItemClear.Image = global::Zallavo.Properties.Resources._24x24icon__2__85;
            this.buttonItemClear.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemClear.Name = "buttonItemClear";
            this.buttonItemClear.SubItemsExpandWidth = 14;
            this.buttonItemClear.Text = "清除分析";
            this.buttonItemClear.Visible = false;
            this.buttonItemClear.Click += new System.EventHandler(this.buttonItemClear_Click);
            // buttonItemTJ
            this.buttonItemTJ.AutoExpandOnClick = true;
            this.buttonItemTJ.Image = global::Zallavo.Properties.Resources._24x24icon_03_hover;
            this.buttonItemTJ.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemTJ.Name = "buttonItemTJ";
            this.buttonItemTJ.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTJ1,
            this.buttonItemTJ2,
            this.buttonItemTJ3,
            this.buttonItemTJ4,
            this.buttonItemTJ5,
            this.buttonItemTJ6,
            this.buttonItemTJ7,
            this.buttonItemTJ8});
            this.buttonItemTJ.SubItemsExpandWidth = 14;
            this.buttonItemTJ.Text = "统计工具";
            this.buttonItemTJ.Visible = false;
            // buttonItemTJ1
            this.buttonItemTJ1.Image = global::Zallavo.Properties.Resources._24x24icon__2__109;
            this.buttonItemTJ1.Name = "buttonItemTJ1";
            this.buttonItemTJ1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTJ1_ALL,
            this.buttonItemTJ1_DRAW});
            this.buttonItemTJ1.Text = "管线长度统计";
            // buttonItemTJ1_ALL
            this.buttonItemTJ1_ALL.Name = "buttonItemTJ1_ALL";
            this.buttonItemTJ1_ALL.Text = "全区域";
            this.buttonItemTJ1_ALL.Click += new System.EventHandler(this.buttonItemTJ1_ALL_Click);
            // buttonItemTJ1_DRAW
            this.buttonItemTJ1_DRAW.Name = "buttonItemTJ1_DRAW";
            this.buttonItemTJ1_DRAW.Text = "绘制区域";
            this.buttonItemTJ1_DRAW.Click += new System.EventHandler(this.buttonItemTJ1_DRAW_Click);
            // buttonItemTJ2
            this.buttonItemTJ2.Image = global::Zallavo.Properties.Resources._24x24icon__2__110;
            this.buttonItemTJ2.Name = "buttonItemTJ2";
            this.buttonItemTJ2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTJ2_ALL,
            this.buttonItemTJ2_DRAW});
            this.buttonItemTJ2.Text = "阀门数量统计";
            // buttonItemTJ2_ALL
            this.buttonItemTJ2_ALL.Name = "buttonItemTJ2_ALL";
            this.buttonItemTJ2_ALL.Text = "全区域";
        }
    }
}
