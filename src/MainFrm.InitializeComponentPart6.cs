/*
 * Sets up the main form's ribbon menus: captions, icons, nested sub-item lists and Click handlers
 * for the tool groups, then binds each ribbon tab to its panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services;
using System.Timers;
using System.Security.Permissions;
using System.Data.OracleClient;//引用这个命名空间，访问Oracle数据库啊啊
using DevComponents.DotNetBar;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using WHC.Pager.Entity;
using WHC.Pager.WinControl;

namespace Zallavo
{
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Every item field used here must already be created before this runs, or the first
        /// property set on it throws a NullReferenceException.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.buttonItemTJ2_ALL.Click += new System.EventHandler(this.buttonItemTJ2_ALL_Click);
            // 
            // buttonItemTJ2_DRAW
            // 
            this.buttonItemTJ2_DRAW.Name = "buttonItemTJ2_DRAW";
            this.buttonItemTJ2_DRAW.Text = "绘制区域";
            this.buttonItemTJ2_DRAW.Click += new System.EventHandler(this.buttonItemTJ2_DRAW_Click);
            // 
            // buttonItemTJ3
            // 
            this.buttonItemTJ3.Image = global::Zallavo.Properties.Resources._24x24icon__2__111;
            this.buttonItemTJ3.Name = "buttonItemTJ3";
            this.buttonItemTJ3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTJ3_ALL,
            this.buttonItemTJ3_DRAW});
            this.buttonItemTJ3.Text = "井盖数量统计";
            // 
            // buttonItemTJ3_ALL
            // 
            this.buttonItemTJ3_ALL.Name = "buttonItemTJ3_ALL";
            this.buttonItemTJ3_ALL.Text = "全区域";
            this.buttonItemTJ3_ALL.Click += new System.EventHandler(this.buttonItemTJ3_ALL_Click);
            // 
            // buttonItemTJ3_DRAW
            // 
            this.buttonItemTJ3_DRAW.Name = "buttonItemTJ3_DRAW";
            this.buttonItemTJ3_DRAW.Text = "绘制区域";
            this.buttonItemTJ3_DRAW.Click += new System.EventHandler(this.buttonItemTJ3_DRAW_Click);
            // 
            // buttonItemTJ4
            // 
            this.buttonItemTJ4.Image = global::Zallavo.Properties.Resources._24x24icon__2__112;
            this.buttonItemTJ4.Name = "buttonItemTJ4";
            this.buttonItemTJ4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTJ4_ALL,
            this.buttonItemTJ4_DRAW});
            this.buttonItemTJ4.Text = "管径分段统计";
            // 
            // buttonItemTJ4_ALL
            // 
            this.buttonItemTJ4_ALL.Name = "buttonItemTJ4_ALL";
            this.buttonItemTJ4_ALL.Text = "全区域";
            this.buttonItemTJ4_ALL.Click += new System.EventHandler(this.buttonItemTJ4_ALL_Click);
            // 
            // buttonItemTJ4_DRAW
            // 
            this.buttonItemTJ4_DRAW.Name = "buttonItemTJ4_DRAW";
            this.buttonItemTJ4_DRAW.Text = "绘制区域";
            this.buttonItemTJ4_DRAW.Click += new System.EventHandler(this.buttonItemTJ4_DRAW_Click);
            // 
            // buttonItemTJ5
            // 
            this.buttonItemTJ5.Image = global::Zallavo.Properties.Resources._24x24icon__2__113;
            this.buttonItemTJ5.Name = "buttonItemTJ5";
            this.buttonItemTJ5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTJ5_ALL,
            this.buttonItemTJ5_DRAW});
            this.buttonItemTJ5.Text = "埋深分段统计";
            // 
            // buttonItemTJ5_ALL
            // 
            this.buttonItemTJ5_ALL.Name = "buttonItemTJ5_ALL";
            this.buttonItemTJ5_ALL.Text = "全区域";
            this.buttonItemTJ5_ALL.Click += new System.EventHandler(this.buttonItemTJ5_ALL_Click);
            // 
            // buttonItemTJ5_DRAW
            // 
            this.buttonItemTJ5_DRAW.Name = "buttonItemTJ5_DRAW";
            this.buttonItemTJ5_DRAW.Text = "绘制区域";
            this.buttonItemTJ5_DRAW.Click += new System.EventHandler(this.buttonItemTJ5_DRAW_Click);
            // 
            // buttonItemTJ6
            // 
            this.buttonItemTJ6.Image = global::Zallavo.Properties.Resources._24x24icon__2__115;
            this.buttonItemTJ6.Name = "buttonItemTJ6";
            this.buttonItemTJ6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTJ6_ALL,
            this.buttonItemTJ6_DRAW});
            this.buttonItemTJ6.Text = "管径分类统计";
            // 
            // buttonItemTJ6_ALL
            // 
            this.buttonItemTJ6_ALL.Name = "buttonItemTJ6_ALL";
            this.buttonItemTJ6_ALL.Text = "全区域";
            this.buttonItemTJ6_ALL.Click += new System.EventHandler(this.buttonItemTJ6_ALL_Click);
            // 
            // buttonItemTJ6_DRAW
            // 
            this.buttonItemTJ6_DRAW.Name = "buttonItemTJ6_DRAW";
            this.buttonItemTJ6_DRAW.Text = "绘制区域";
            this.buttonItemTJ6_DRAW.Click += new System.EventHandler(this.buttonItemTJ6_DRAW_Click);
            // 
            // buttonItemTJ7
            // 
            this.buttonItemTJ7.Image = global::Zallavo.Properties.Resources._24x24icon__2__116;
            this.buttonItemTJ7.Name = "buttonItemTJ7";
            this.buttonItemTJ7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTJ7_ALL,
            this.buttonItemTJ7_DRAW});
            this.buttonItemTJ7.Text = "材质分类统计";
            // 
            // buttonItemTJ7_ALL
            // 
            this.buttonItemTJ7_ALL.Name = "buttonItemTJ7_ALL";
            this.buttonItemTJ7_ALL.Text = "全区域";
            this.buttonItemTJ7_ALL.Click += new System.EventHandler(this.buttonItemTJ7_ALL_Click);
            // 
            // buttonItemTJ7_DRAW
            // 
            this.buttonItemTJ7_DRAW.Name = "buttonItemTJ7_DRAW";
            this.buttonItemTJ7_DRAW.Text = "绘制区域";
            this.buttonItemTJ7_DRAW.Click += new System.EventHandler(this.buttonItemTJ7_DRAW_Click);
            // 
            // buttonItemTJ8
            // 
            this.buttonItemTJ8.Image = global::Zallavo.Properties.Resources._24x24icon__2__1141;
            this.buttonItemTJ8.Name = "buttonItemTJ8";
            this.buttonItemTJ8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTJ8_ALL,
            this.buttonItemTJ8_DRAW});
            this.buttonItemTJ8.Text = "附属物分类统计";
            // 
            // buttonItemTJ8_ALL
            // 
            this.buttonItemTJ8_ALL.Name = "buttonItemTJ8_ALL";
            this.buttonItemTJ8_ALL.Text = "全区域";
            this.buttonItemTJ8_ALL.Click += new System.EventHandler(this.buttonItemTJ8_ALL_Click);
            // 
            // buttonItemTJ8_DRAW
            // 
            this.buttonItemTJ8_DRAW.Name = "buttonItemTJ8_DRAW";
            this.buttonItemTJ8_DRAW.Text = "绘制区域";
            this.buttonItemTJ8_DRAW.Click += new System.EventHandler(this.buttonItemTJ8_DRAW_Click);
            // 
            // buttonItemFX
            // 
            this.buttonItemFX.AutoExpandOnClick = true;
            this.buttonItemFX.Image = global::Zallavo.Properties.Resources._24x24icon_04_hover;
            this.buttonItemFX.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemFX.Name = "buttonItemFX";
            this.buttonItemFX.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFX1,
            this.buttonItemFX2,
            this.buttonItemFX3,
            this.buttonItemFX4,
            this.buttonItemFX5,
            this.buttonItemFX6});
            this.buttonItemFX.SubItemsExpandWidth = 14;
            this.buttonItemFX.Text = "分析工具";
            this.buttonItemFX.Visible = false;
            // 
            // buttonItemFX1
            // 
            this.buttonItemFX1.Image = global::Zallavo.Properties.Resources._24x24icon__2__29;
            this.buttonItemFX1.Name = "buttonItemFX1";
            this.buttonItemFX1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFX1_1,
            this.buttonItemFX1_2,
            this.buttonItemFX1_3,
            this.buttonItemFX1_4,
            this.buttonItemFX1_5});
            this.buttonItemFX1.Text = "净距分析";
            // 
            // buttonItemFX1_1
            // 
            this.buttonItemFX1_1.Name = "buttonItemFX1_1";
            this.buttonItemFX1_1.Text = "碰撞分析";
            this.buttonItemFX1_1.Click += new System.EventHandler(this.buttonItemFX1_1_Click);
            // 
            // buttonItemFX1_2
            // 
            this.buttonItemFX1_2.Name = "buttonItemFX1_2";
            this.buttonItemFX1_2.Text = "覆土分析";
            this.buttonItemFX1_2.Click += new System.EventHandler(this.buttonItemFX1_2_Click);
            // 
            // buttonItemFX1_3
            // 
            this.buttonItemFX1_3.Name = "buttonItemFX1_3";
            this.buttonItemFX1_3.Text = "间距分析";
            this.buttonItemFX1_3.Click += new System.EventHandler(this.buttonItemFX1_3_Click);
            // 
            // buttonItemFX1_4
            // 
            this.buttonItemFX1_4.Name = "buttonItemFX1_4";
            this.buttonItemFX1_4.Text = "垂直净距分析";
            this.buttonItemFX1_4.Click += new System.EventHandler(this.buttonItemFX1_4_Click);
            // 
            // buttonItemFX1_5
            // 
            this.buttonItemFX1_5.Name = "buttonItemFX1_5";
            this.buttonItemFX1_5.Text = "水平净距分析";
            this.buttonItemFX1_5.Click += new System.EventHandler(this.buttonItemFX1_5_Click);
            // 
            // buttonItemFX2
            // 
            this.buttonItemFX2.Image = global::Zallavo.Properties.Resources._24x24icon__2__33;
            this.buttonItemFX2.Name = "buttonItemFX2";
            this.buttonItemFX2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFX2_1,
            this.buttonItemFX2_2,
            this.buttonItemFX2_3,
            this.buttonItemFX2_4});
            this.buttonItemFX2.Text = "断面分析";
            // 
            // buttonItemFX2_1
            // 
            this.buttonItemFX2_1.Name = "buttonItemFX2_1";
            this.buttonItemFX2_1.Text = "横断面分析";
            this.buttonItemFX2_1.Click += new System.EventHandler(this.buttonItemFX2_1_Click);
            // 
            // buttonItemFX2_2
            // 
            this.buttonItemFX2_2.Name = "buttonItemFX2_2";
            this.buttonItemFX2_2.Text = "纵断面分析";
            this.buttonItemFX2_2.Click += new System.EventHandler(this.buttonItemFX2_2_Click);
            // 
            // buttonItemFX2_3
            // 
            this.buttonItemFX2_3.Name = "buttonItemFX2_3";
            this.buttonItemFX2_3.Text = "道路断面分析";
            this.buttonItemFX2_3.Click += new System.EventHandler(this.buttonItemFX2_3_Click);
            // 
            // buttonItemFX2_4
            // 
            this.buttonItemFX2_4.Name = "buttonItemFX2_4";
            this.buttonItemFX2_4.Text = "基线剖面分析";
            this.buttonItemFX2_4.Click += new System.EventHandler(this.buttonItemFX2_4_Click);
            // 
            // buttonItemFX3
            // 
            this.buttonItemFX3.Image = global::Zallavo.Properties.Resources._24x24icon__2__46;
            this.buttonItemFX3.Name = "buttonItemFX3";
            this.buttonItemFX3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFX3_1,
            this.buttonItemFX3_2,
            this.buttonItemFX3_3,
            this.buttonItemFX3_4,
            this.buttonItemFX3_5,
            this.buttonItemFX3_6,
            this.buttonItemFX3_7});
            this.buttonItemFX3.Text = "拓扑分析";
            // 
            // buttonItemFX3_1
            // 
            this.buttonItemFX3_1.Name = "buttonItemFX3_1";
            this.buttonItemFX3_1.Text = "创建拓扑";
            this.buttonItemFX3_1.Click += new System.EventHandler(this.buttonItemFX3_1_Click);
            // 
            // buttonItemFX3_2
            // 
            this.buttonItemFX3_2.Name = "buttonItemFX3_2";
            this.buttonItemFX3_2.Text = "上游分析";
            this.buttonItemFX3_2.Click += new System.EventHandler(this.buttonItemFX3_2_Click);
            // 
            // buttonItemFX3_3
            // 
            this.buttonItemFX3_3.Name = "buttonItemFX3_3";
            this.buttonItemFX3_3.Text = "下游分析";
            this.buttonItemFX3_3.Click += new System.EventHandler(this.buttonItemFX3_3_Click);
            // 
            // buttonItemFX3_4
            // 
            this.buttonItemFX3_4.Name = "buttonItemFX3_4";
            this.buttonItemFX3_4.Text = "流向分析";
            this.buttonItemFX3_4.Click += new System.EventHandler(this.buttonItemFX3_4_Click);
            // 
            // buttonItemFX3_5
            // 
            this.buttonItemFX3_5.Name = "buttonItemFX3_5";
            this.buttonItemFX3_5.Text = "关阀分析";
            this.buttonItemFX3_5.Click += new System.EventHandler(this.buttonItemFX3_5_Click);
            // 
            // buttonItemFX3_6
            // 
            this.buttonItemFX3_6.Name = "buttonItemFX3_6";
            this.buttonItemFX3_6.Text = "连通分析";
            this.buttonItemFX3_6.Click += new System.EventHandler(this.buttonItemFX3_6_Click);
            // 
            // buttonItemFX3_7
            // 
            this.buttonItemFX3_7.Name = "buttonItemFX3_7";
            this.buttonItemFX3_7.Text = "爆管分析";
            this.buttonItemFX3_7.Click += new System.EventHandler(this.buttonItemFX3_7_Click);
            // 
            // buttonItemFX4
            // 
            this.buttonItemFX4.Image = global::Zallavo.Properties.Resources._24x24icon__2__37;
            this.buttonItemFX4.Name = "buttonItemFX4";
            this.buttonItemFX4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFX4_1,
            this.buttonItemFX4_2,
            this.buttonItemFX4_3,
            this.buttonItemFX4_4,
            this.buttonItemFX4_5,
            this.buttonItemFX4_6});
            this.buttonItemFX4.Text = "开挖分析";
            // 
            // buttonItemFX4_1
            // 
            this.buttonItemFX4_1.Name = "buttonItemFX4_1";
            this.buttonItemFX4_1.Text = "多边形开挖";
            this.buttonItemFX4_1.Click += new System.EventHandler(this.buttonItemFX4_1_Click);
            // 
            // buttonItemFX4_2
            // 
            this.buttonItemFX4_2.Name = "buttonItemFX4_2";
            this.buttonItemFX4_2.Text = "挖方量分析";
            this.buttonItemFX4_2.Click += new System.EventHandler(this.buttonItemFX4_2_Click);
            // 
            // buttonItemFX4_3
            // 
            this.buttonItemFX4_3.Name = "buttonItemFX4_3";
            this.buttonItemFX4_3.Text = "沿线开挖";
            this.buttonItemFX4_3.Click += new System.EventHandler(this.buttonItemFX4_3_Click);
            // 
            // buttonItemFX4_4
            // 
            this.buttonItemFX4_4.Name = "buttonItemFX4_4";
            this.buttonItemFX4_4.Text = "创建隧道";
            this.buttonItemFX4_4.Click += new System.EventHandler(this.buttonItemFX4_4_Click);
            // 
            // buttonItemFX4_5
            // 
            this.buttonItemFX4_5.Name = "buttonItemFX4_5";
            this.buttonItemFX4_5.Text = "隐藏隧道";
            this.buttonItemFX4_5.Click += new System.EventHandler(this.buttonItemFX4_5_Click);
            // 
            // buttonItemFX4_6
            // 
            this.buttonItemFX4_6.Name = "buttonItemFX4_6";
            this.buttonItemFX4_6.Text = "删除隧道";
            this.buttonItemFX4_6.Click += new System.EventHandler(this.buttonItemFX4_6_Click);
            // 
            // buttonItemFX5
            // 
            this.buttonItemFX5.Image = global::Zallavo.Properties.Resources.sharevisible_副本;
            this.buttonItemFX5.Name = "buttonItemFX5";
            this.buttonItemFX5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFX5_1,
            this.buttonItemFX5_2,
            this.buttonItemFX5_3});
            this.buttonItemFX5.Text = "视域分析";
            // 
            // buttonItemFX5_1
            // 
            this.buttonItemFX5_1.Name = "buttonItemFX5_1";
            this.buttonItemFX5_1.Text = "通视分析";
            this.buttonItemFX5_1.Click += new System.EventHandler(this.buttonItemFX5_1_Click);
            // 
            // buttonItemFX5_2
            // 
            this.buttonItemFX5_2.Name = "buttonItemFX5_2";
            this.buttonItemFX5_2.Text = "可视域分析";
            // 
            // buttonItemFX5_3
            // 
            this.buttonItemFX5_3.Name = "buttonItemFX5_3";
            this.buttonItemFX5_3.Text = "可视包络分析";
            // 
            // buttonItemFX6
            // 
            this.buttonItemFX6.Image = global::Zallavo.Properties.Resources._24x24icon__2__43;
            this.buttonItemFX6.Name = "buttonItemFX6";
            this.buttonItemFX6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFX6_1,
            this.buttonItemFX6_2,
            this.buttonItemFX6_3});
            this.buttonItemFX6.Text = "区域分析";
            // 
            // buttonItemFX6_1
            // 
            this.buttonItemFX6_1.Name = "buttonItemFX6_1";
            this.buttonItemFX6_1.Text = "缓冲区分析";
            this.buttonItemFX6_1.Click += new System.EventHandler(this.buttonItemFX6_1_Click);
            // 
            // buttonItemFX6_2
            // 
            this.buttonItemFX6_2.Name = "buttonItemFX6_2";
            this.buttonItemFX6_2.Text = "附属物分析";
            this.buttonItemFX6_2.Click += new System.EventHandler(this.buttonItemFX6_2_Click);
            // 
            // buttonItemFX6_3
            // 
            this.buttonItemFX6_3.Name = "buttonItemFX6_3";
            this.buttonItemFX6_3.Text = "无源淹没分析";
            this.buttonItemFX6_3.Click += new System.EventHandler(this.buttonItemFX6_3_Click);
            // 
            // buttonItemLS
            // 
            this.buttonItemLS.AutoExpandOnClick = true;
            this.buttonItemLS.Image = global::Zallavo.Properties.Resources._24x24icon_05_hover;
            this.buttonItemLS.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemLS.Name = "buttonItemLS";
            this.buttonItemLS.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemLS1,
            this.buttonItemLS2,
            this.buttonItemLS3,
            this.buttonItemLS4,
            this.buttonItemLS5,
            this.buttonItemLS6,
            this.buttonItemLS7});
            this.buttonItemLS.SubItemsExpandWidth = 14;
            this.buttonItemLS.Text = "量算工具";
            this.buttonItemLS.Visible = false;
            // 
            // buttonItemLS1
            // 
            this.buttonItemLS1.Image = global::Zallavo.Properties.Resources._24x24icon__2__78;
            this.buttonItemLS1.Name = "buttonItemLS1";
            this.buttonItemLS1.Text = "水平距离";
            this.buttonItemLS1.Click += new System.EventHandler(this.buttonItemLS1_Click);
            // 
            // buttonItemLS2
            // 
            this.buttonItemLS2.Image = global::Zallavo.Properties.Resources._24x24icon__2__79;
            this.buttonItemLS2.Name = "buttonItemLS2";
            this.buttonItemLS2.Text = "垂直距离";
            this.buttonItemLS2.Click += new System.EventHandler(this.buttonItemLS2_Click);
            // 
            // buttonItemLS3
            // 
            this.buttonItemLS3.Image = global::Zallavo.Properties.Resources._24x24icon__2__80;
            this.buttonItemLS3.Name = "buttonItemLS3";
            this.buttonItemLS3.Text = "空间距离";
            this.buttonItemLS3.Click += new System.EventHandler(this.buttonItemLS3_Click);
            // 
            // buttonItemLS4
            // 
            this.buttonItemLS4.Image = global::Zallavo.Properties.Resources._24x24icon__2__81;
            this.buttonItemLS4.Name = "buttonItemLS4";
            this.buttonItemLS4.Text = "地表距离";
            this.buttonItemLS4.Click += new System.EventHandler(this.buttonItemLS4_Click);
            // 
            // buttonItemLS5
            // 
            this.buttonItemLS5.Image = global::Zallavo.Properties.Resources._24x24icon__2__82;
            this.buttonItemLS5.Name = "buttonItemLS5";
            this.buttonItemLS5.Text = "高度量算";
            this.buttonItemLS5.Click += new System.EventHandler(this.buttonItemLS5_Click);
            // 
            // buttonItemLS6
            // 
            this.buttonItemLS6.Image = global::Zallavo.Properties.Resources._24x24icon__2__83;
            this.buttonItemLS6.Name = "buttonItemLS6";
            this.buttonItemLS6.Text = "水平面积";
            this.buttonItemLS6.Click += new System.EventHandler(this.buttonItemLS6_Click);
            // 
            // buttonItemLS7
            // 
            this.buttonItemLS7.Image = global::Zallavo.Properties.Resources._24x24icon__2__84;
            this.buttonItemLS7.Name = "buttonItemLS7";
            this.buttonItemLS7.Text = "地表面积";
            this.buttonItemLS7.Click += new System.EventHandler(this.buttonItemLS7_Click);
            // 
            // buttonItemFXGJ
            // 
            this.buttonItemFXGJ.AutoExpandOnClick = true;
            this.buttonItemFXGJ.Image = global::Zallavo.Properties.Resources._24x24icon_07_hover;
            this.buttonItemFXGJ.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemFXGJ.Name = "buttonItemFXGJ";
            this.buttonItemFXGJ.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFXGJ1,
            this.buttonItemFXGJ2,
            this.buttonItemFXGJ3,
            this.buttonItemFXGJ4});
            this.buttonItemFXGJ.SubItemsExpandWidth = 14;
            this.buttonItemFXGJ.Text = "飞行工具";
            this.buttonItemFXGJ.Visible = false;
            // 
            // buttonItemFXGJ1
            // 
            this.buttonItemFXGJ1.Image = global::Zallavo.Properties.Resources._24x24icon__2__23;
            this.buttonItemFXGJ1.Name = "buttonItemFXGJ1";
            this.buttonItemFXGJ1.Text = "飞行到目标点";
            this.buttonItemFXGJ1.Click += new System.EventHandler(this.buttonItemFXGJ1_Click);
            // 
            // buttonItemFXGJ2
            // 
            this.buttonItemFXGJ2.Image = global::Zallavo.Properties.Resources._24x24icon__2__24;
            this.buttonItemFXGJ2.Name = "buttonItemFXGJ2";
            this.buttonItemFXGJ2.Text = "自定义飞行";
            this.buttonItemFXGJ2.Click += new System.EventHandler(this.buttonItemFXGJ2_Click);
            // 
            // buttonItemFXGJ3
            // 
            this.buttonItemFXGJ3.Image = global::Zallavo.Properties.Resources._24x24icon__2__25;
            this.buttonItemFXGJ3.Name = "buttonItemFXGJ3";
            this.buttonItemFXGJ3.Text = "绕中心点飞行";
            this.buttonItemFXGJ3.Click += new System.EventHandler(this.buttonItemFXGJ3_Click);
            // 
            // buttonItemFXGJ4
            // 
            this.buttonItemFXGJ4.Image = global::Zallavo.Properties.Resources._24x24icon__2__26;
            this.buttonItemFXGJ4.Name = "buttonItemFXGJ4";
            this.buttonItemFXGJ4.Text = "绕眼睛飞行";
            this.buttonItemFXGJ4.Click += new System.EventHandler(this.buttonItemFXGJ4_Click);
            // 
            // buttonItemBJ
            // 
            this.buttonItemBJ.AutoExpandOnClick = true;
            this.buttonItemBJ.Image = global::Zallavo.Properties.Resources._24x24icon_10_hover;
            this.buttonItemBJ.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemBJ.Name = "buttonItemBJ";
            this.buttonItemBJ.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemBJ1,
            this.buttonItemBJ2,
            this.buttonItemBJ3,
            this.buttonItemBJ4,
            this.buttonItemBJ5,
            this.buttonItemBJ6,
            this.buttonItemBJ7,
            this.buttonItemBJ8,
            this.buttonItemBJ9,
            this.buttonItemBJ10,
            this.buttonItemBJ11,
            this.buttonItemBJ12,
            this.buttonItemBJ13});
            this.buttonItemBJ.SubItemsExpandWidth = 14;
            this.buttonItemBJ.Text = "编辑工具";
            this.buttonItemBJ.Visible = false;
            // 
            // buttonItemBJ1
            // 
            this.buttonItemBJ1.Image = global::Zallavo.Properties.Resources._24x24icon__2__96;
            this.buttonItemBJ1.Name = "buttonItemBJ1";
            this.buttonItemBJ1.Text = "创建管段";
            // 
            // buttonItemBJ2
            // 
            this.buttonItemBJ2.Image = global::Zallavo.Properties.Resources._24x24icon__2__97;
            this.buttonItemBJ2.Name = "buttonItemBJ2";
            this.buttonItemBJ2.Text = "创建附属物";
            this.buttonItemBJ2.Click += new System.EventHandler(this.buttonItemBJ2_Click);
            // 
            // buttonItemBJ3
            // 
            this.buttonItemBJ3.Image = global::Zallavo.Properties.Resources._24x24icon__2__98;
            this.buttonItemBJ3.Name = "buttonItemBJ3";
            this.buttonItemBJ3.Text = "创建特征管点";
            this.buttonItemBJ3.Click += new System.EventHandler(this.buttonItemBJ3_Click);
            // 
            // buttonItemBJ4
            // 
            this.buttonItemBJ4.Image = global::Zallavo.Properties.Resources._24x24icon__2__99;
            this.buttonItemBJ4.Name = "buttonItemBJ4";
            this.buttonItemBJ4.Text = "绘制城市七线";
            this.buttonItemBJ4.Click += new System.EventHandler(this.buttonItemBJ4_Click);
            // 
            // buttonItemBJ5
            // 
            this.buttonItemBJ5.Image = global::Zallavo.Properties.Resources._24x24icon__2__101;
            this.buttonItemBJ5.Name = "buttonItemBJ5";
            this.buttonItemBJ5.Text = "选中对象";
            this.buttonItemBJ5.Click += new System.EventHandler(this.buttonItemBJ5_Click);
            // 
            // buttonItemBJ6
            // 
            this.buttonItemBJ6.Image = global::Zallavo.Properties.Resources._24x24icon__2__102;
            this.buttonItemBJ6.Name = "buttonItemBJ6";
            this.buttonItemBJ6.Text = "平移对象";
            this.buttonItemBJ6.Click += new System.EventHandler(this.buttonItemBJ6_Click);
            // 
            // buttonItemBJ7
            // 
            this.buttonItemBJ7.Image = global::Zallavo.Properties.Resources._24x24icon__2__103;
            this.buttonItemBJ7.Name = "buttonItemBJ7";
            this.buttonItemBJ7.Text = "升降对象";
            this.buttonItemBJ7.Click += new System.EventHandler(this.buttonItemBJ7_Click);
            // 
            // buttonItemBJ8
            // 
            this.buttonItemBJ8.Image = global::Zallavo.Properties.Resources._24x24icon__2__104;
            this.buttonItemBJ8.Name = "buttonItemBJ8";
            this.buttonItemBJ8.Text = "旋转对象";
            this.buttonItemBJ8.Click += new System.EventHandler(this.buttonItemBJ8_Click);
            // 
            // buttonItemBJ9
            // 
            this.buttonItemBJ9.Image = global::Zallavo.Properties.Resources._24x24icon__2__105;
            this.buttonItemBJ9.Name = "buttonItemBJ9";
            this.buttonItemBJ9.Text = "连接管段";
            this.buttonItemBJ9.Click += new System.EventHandler(this.buttonItemBJ9_Click);
            // 
            // buttonItemBJ10
            // 
            this.buttonItemBJ10.Image = global::Zallavo.Properties.Resources._24x24icon__2__108;
            this.buttonItemBJ10.Name = "buttonItemBJ10";
            this.buttonItemBJ10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemBJ10_1,
            this.buttonItemBJ10_2});
            this.buttonItemBJ10.Text = "导出文件";
            // 
            // buttonItemBJ10_1
            // 
            this.buttonItemBJ10_1.Name = "buttonItemBJ10_1";
            this.buttonItemBJ10_1.Text = "导出CAD";
            this.buttonItemBJ10_1.Click += new System.EventHandler(this.buttonItemBJ10_1_Click);
            // 
            // buttonItemBJ10_2
            // 
            this.buttonItemBJ10_2.Name = "buttonItemBJ10_2";
            this.buttonItemBJ10_2.Text = "导出矢量";
            this.buttonItemBJ10_2.Click += new System.EventHandler(this.buttonItemBJ10_2_Click);
            // 
            // buttonItemBJ11
            // 
            this.buttonItemBJ11.Image = global::Zallavo.Properties.Resources._24x24icon__2__106;
            this.buttonItemBJ11.Name = "buttonItemBJ11";
            this.buttonItemBJ11.Text = "后退";
            this.buttonItemBJ11.Click += new System.EventHandler(this.buttonItemBJ11_Click);
            // 
            // buttonItemBJ12
            // 
            this.buttonItemBJ12.Image = global::Zallavo.Properties.Resources._24x24icon__2__107;
            this.buttonItemBJ12.Name = "buttonItemBJ12";
            this.buttonItemBJ12.Text = "前进";
            this.buttonItemBJ12.Click += new System.EventHandler(this.buttonItemBJ12_Click);
            // 
            // buttonItemBJ13
            // 
            this.buttonItemBJ13.Image = global::Zallavo.Properties.Resources._24x24icon__2__100;
            this.buttonItemBJ13.Name = "buttonItemBJ13";
            this.buttonItemBJ13.Text = "删除模型";
            this.buttonItemBJ13.Click += new System.EventHandler(this.buttonItemBJ13_Click);
            // 
            // buttonItemSearch
            // 
            this.buttonItemSearch.AutoExpandOnClick = true;
            this.buttonItemSearch.Image = global::Zallavo.Properties.Resources._24x24icon_02_hover;
            this.buttonItemSearch.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemSearch.Name = "buttonItemSearch";
            this.buttonItemSearch.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSearch1,
            this.buttonItemSearch2,
            this.buttonItemSearch3,
            this.buttonItemSearch4,
            this.buttonItemSearch5,
            this.buttonItemSearch6,
            this.buttonItemSearch7,
            this.buttonItemSearch8,
            this.buttonItemSearch9,
            this.buttonItemSearch10});
            this.buttonItemSearch.SubItemsExpandWidth = 14;
            this.buttonItemSearch.Text = "查询工具";
            this.buttonItemSearch.Visible = false;
            // 
            // buttonItemSearch1
            // 
            this.buttonItemSearch1.Image = global::Zallavo.Properties.Resources._24x24icon__2__12;
            this.buttonItemSearch1.Name = "buttonItemSearch1";
            this.buttonItemSearch1.Text = "空间查询";
            this.buttonItemSearch1.Click += new System.EventHandler(this.buttonItemSearch1_Click);
            // 
            // buttonItemSearch2
            // 
            this.buttonItemSearch2.Image = global::Zallavo.Properties.Resources._24x24icon__2__14;
            this.buttonItemSearch2.Name = "buttonItemSearch2";
            this.buttonItemSearch2.Text = "编号查询";
            this.buttonItemSearch2.Click += new System.EventHandler(this.buttonItemSearch2_Click);
            // 
            // buttonItemSearch3
            // 
            this.buttonItemSearch3.Image = global::Zallavo.Properties.Resources._24x24icon__2__15;
            this.buttonItemSearch3.Name = "buttonItemSearch3";
            this.buttonItemSearch3.Text = "坐标查询";
            this.buttonItemSearch3.Click += new System.EventHandler(this.buttonItemSearch3_Click);
            // 
            // buttonItemSearch4
            // 
            this.buttonItemSearch4.Image = global::Zallavo.Properties.Resources._24x24icon__2__17;
            this.buttonItemSearch4.Name = "buttonItemSearch4";
            this.buttonItemSearch4.Text = "管径查询";
            this.buttonItemSearch4.Click += new System.EventHandler(this.buttonItemSearch4_Click);
            // 
            // buttonItemSearch5
            // 
            this.buttonItemSearch5.Image = global::Zallavo.Properties.Resources._24x24icon__2__18;
            this.buttonItemSearch5.Name = "buttonItemSearch5";
            this.buttonItemSearch5.Text = "材质查询";
            this.buttonItemSearch5.Click += new System.EventHandler(this.buttonItemSearch5_Click);
            // 
            // buttonItemSearch6
            // 
            this.buttonItemSearch6.Image = global::Zallavo.Properties.Resources._24x24icon__2__19;
            this.buttonItemSearch6.Name = "buttonItemSearch6";
            this.buttonItemSearch6.Text = "基本查询";
            this.buttonItemSearch6.Click += new System.EventHandler(this.buttonItemSearch6_Click);
            // 
            // buttonItemSearch7
            // 
            this.buttonItemSearch7.Image = global::Zallavo.Properties.Resources._24x24icon__2__20;
            this.buttonItemSearch7.Name = "buttonItemSearch7";
            this.buttonItemSearch7.Text = "复合查询";
            this.buttonItemSearch7.Click += new System.EventHandler(this.buttonItemSearch7_Click);
            // 
            // buttonItemSearch8
            // 
            this.buttonItemSearch8.Image = global::Zallavo.Properties.Resources._24x24icon__2__21;
            this.buttonItemSearch8.Name = "buttonItemSearch8";
            this.buttonItemSearch8.Text = "关联查询";
            this.buttonItemSearch8.Click += new System.EventHandler(this.buttonItemSearch8_Click);
            // 
            // buttonItemSearch9
            // 
            this.buttonItemSearch9.Image = global::Zallavo.Properties.Resources._24x24icon__2__13;
            this.buttonItemSearch9.Name = "buttonItemSearch9";
            this.buttonItemSearch9.Text = "关键字查询";
            this.buttonItemSearch9.Click += new System.EventHandler(this.buttonItemSearch9_Click);
            // 
            // buttonItemSearch10
            // 
            this.buttonItemSearch10.Image = global::Zallavo.Properties.Resources._24x24icon__2__16;
            this.buttonItemSearch10.Name = "buttonItemSearch10";
            this.buttonItemSearch10.Text = "附属物查询";
            this.buttonItemSearch10.Click += new System.EventHandler(this.buttonItemSearch10_Click);
            // 
            // buttonItemBZ
            // 
            this.buttonItemBZ.AutoExpandOnClick = true;
            this.buttonItemBZ.Image = global::Zallavo.Properties.Resources._24x24icon_06_hover;
            this.buttonItemBZ.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemBZ.Name = "buttonItemBZ";
            this.buttonItemBZ.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSZ1,
            this.buttonItemBZ2,
            this.buttonItemBZ3,
            this.buttonItemBZ4,
            this.buttonItemBZ5,
            this.buttonItemBZ6,
            this.buttonItemBZ7,
            this.buttonItemBZ8,
            this.buttonItemBZ9,
            this.buttonItemBZ10,
            this.buttonItemBZ11});
            this.buttonItemBZ.SubItemsExpandWidth = 14;
            this.buttonItemBZ.Text = "标注工具";
            this.buttonItemBZ.Visible = false;
            // 
            // buttonItemSZ1
            // 
            this.buttonItemSZ1.Image = global::Zallavo.Properties.Resources._24x24icon__2__01;
            this.buttonItemSZ1.Name = "buttonItemSZ1";
            this.buttonItemSZ1.Text = "标高标注";
            this.buttonItemSZ1.Click += new System.EventHandler(this.buttonItemSZ1_Click);
            // 
            // buttonItemBZ2
            // 
            this.buttonItemBZ2.Image = global::Zallavo.Properties.Resources._24x24icon__2__02;
            this.buttonItemBZ2.Name = "buttonItemBZ2";
            this.buttonItemBZ2.Text = "管径标注";
            this.buttonItemBZ2.Click += new System.EventHandler(this.buttonItemBZ2_Click);
            // 
            // buttonItemBZ3
            // 
            this.buttonItemBZ3.Image = global::Zallavo.Properties.Resources._24x24icon__2__03;
            this.buttonItemBZ3.Name = "buttonItemBZ3";
            this.buttonItemBZ3.Text = "埋深标注";
            this.buttonItemBZ3.Click += new System.EventHandler(this.buttonItemBZ3_Click);
            // 
            // buttonItemBZ4
            // 
            this.buttonItemBZ4.Image = global::Zallavo.Properties.Resources._24x24icon__2__04;
            this.buttonItemBZ4.Name = "buttonItemBZ4";
            this.buttonItemBZ4.Text = "坐标标注";
            this.buttonItemBZ4.Click += new System.EventHandler(this.buttonItemBZ4_Click);
            // 
            // buttonItemBZ5
            // 
            this.buttonItemBZ5.Image = global::Zallavo.Properties.Resources._24x24icon__2__05;
            this.buttonItemBZ5.Name = "buttonItemBZ5";
            this.buttonItemBZ5.Text = "距离标注";
            this.buttonItemBZ5.Click += new System.EventHandler(this.buttonItemBZ5_Click);
            // 
            // buttonItemBZ6
            // 
            this.buttonItemBZ6.Image = global::Zallavo.Properties.Resources._24x24icon__2__06;
            this.buttonItemBZ6.Name = "buttonItemBZ6";
            this.buttonItemBZ6.Text = "自定义标注";
            this.buttonItemBZ6.Click += new System.EventHandler(this.buttonItemBZ6_Click);
            // 
            // buttonItemBZ7
            // 
            this.buttonItemBZ7.Image = global::Zallavo.Properties.Resources._24x24icon__2__07;
            this.buttonItemBZ7.Name = "buttonItemBZ7";
            this.buttonItemBZ7.Text = "扯旗标注";
            this.buttonItemBZ7.Click += new System.EventHandler(this.buttonItemBZ7_Click);
            // 
            // buttonItemBZ8
            // 
            this.buttonItemBZ8.Image = global::Zallavo.Properties.Resources._24x24icon__2__08;
            this.buttonItemBZ8.Name = "buttonItemBZ8";
            this.buttonItemBZ8.Text = "坡度标注";
            this.buttonItemBZ8.Click += new System.EventHandler(this.buttonItemBZ8_Click);
            // 
            // buttonItemBZ9
            // 
            this.buttonItemBZ9.Image = global::Zallavo.Properties.Resources._24x24icon__2__09;
            this.buttonItemBZ9.Name = "buttonItemBZ9";
            this.buttonItemBZ9.Text = "属性标注";
            this.buttonItemBZ9.Click += new System.EventHandler(this.buttonItemBZ9_Click);
            // 
            // buttonItemBZ10
            // 
            this.buttonItemBZ10.Image = global::Zallavo.Properties.Resources._24x24icon__2__102;
            this.buttonItemBZ10.Name = "buttonItemBZ10";
            this.buttonItemBZ10.Text = "红线工具";
            this.buttonItemBZ10.Click += new System.EventHandler(this.buttonItemBZ10_Click);
            // 
            // buttonItemBZ11
            // 
            this.buttonItemBZ11.Image = global::Zallavo.Properties.Resources._24x24icon__2__10;
            this.buttonItemBZ11.Name = "buttonItemBZ11";
            this.buttonItemBZ11.Text = "标注管理";
            this.buttonItemBZ11.Click += new System.EventHandler(this.buttonItemBZ11_Click);
            // 
            // ribbonPanel8
            // 
            this.ribbonPanel8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel8.Controls.Add(this.ribbonBar_UserInfo);
            this.ribbonPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel8.Location = new System.Drawing.Point(0, 33);
            this.ribbonPanel8.Name = "ribbonPanel8";
            this.ribbonPanel8.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel8.Size = new System.Drawing.Size(1328, 62);
            // 
            // 
            // 
            this.ribbonPanel8.Style.Class = "";
            this.ribbonPanel8.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel8.StyleMouseDown.Class = "";
            this.ribbonPanel8.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel8.StyleMouseOver.Class = "";
            this.ribbonPanel8.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel8.TabIndex = 42;
            this.ribbonPanel8.Visible = false;
            // 
            // ribbonBar_UserInfo
            // 
            this.ribbonBar_UserInfo.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar_UserInfo.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar_UserInfo.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar_UserInfo.BackgroundStyle.Class = "";
            this.ribbonBar_UserInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_UserInfo.ContainerControlProcessDialogKey = true;
            this.ribbonBar_UserInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar_UserInfo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btn_user_info,
            this.btn_role_info,
            this.btn_resc_info,
            this.btn_role_resc,
            this.btn_user_role,
            this.btn_password_edit,
            this.btn_reset_password});
            this.ribbonBar_UserInfo.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar_UserInfo.Name = "ribbonBar_UserInfo";
            this.ribbonBar_UserInfo.Size = new System.Drawing.Size(427, 59);
            this.ribbonBar_UserInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar_UserInfo.TabIndex = 0;
            // 
            // 
            // 
            this.ribbonBar_UserInfo.TitleStyle.Class = "";
            this.ribbonBar_UserInfo.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar_UserInfo.TitleStyleMouseOver.Class = "";
            this.ribbonBar_UserInfo.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btn_user_info
            // 
            this.btn_user_info.Image = global::Zallavo.Properties.Resources._24x24icon_13_hover;
            this.btn_user_info.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_user_info.Name = "btn_user_info";
            this.btn_user_info.SubItemsExpandWidth = 14;
            this.btn_user_info.Text = "用户管理";
            this.btn_user_info.Click += new System.EventHandler(this.btn_user_info_Click);
            // 
            // btn_role_info
            // 
            this.btn_role_info.Image = global::Zallavo.Properties.Resources._24x24icon_05_hover1;
            this.btn_role_info.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_role_info.Name = "btn_role_info";
            this.btn_role_info.SubItemsExpandWidth = 14;
            this.btn_role_info.Text = "角色管理";
            this.btn_role_info.Click += new System.EventHandler(this.btn_role_info_Click);
            // 
            // btn_resc_info
            // 
            this.btn_resc_info.Image = global::Zallavo.Properties.Resources._24x24icon_05_hover1;
            this.btn_resc_info.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_resc_info.Name = "btn_resc_info";
            this.btn_resc_info.SubItemsExpandWidth = 14;
            this.btn_resc_info.Text = "资源管理";
            this.btn_resc_info.Click += new System.EventHandler(this.btn_resc_info_Click);
            // 
            // btn_role_resc
            // 
            this.btn_role_resc.Image = global::Zallavo.Properties.Resources.btnlegendSet_Image_副本;
            this.btn_role_resc.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_role_resc.Name = "btn_role_resc";
            this.btn_role_resc.SubItemsExpandWidth = 14;
            this.btn_role_resc.Text = "角色授权";
            this.btn_role_resc.Click += new System.EventHandler(this.btn_role_resc_Click);
            // 
            // btn_user_role
            // 
            this.btn_user_role.Image = global::Zallavo.Properties.Resources._24x24icon_08_hover;
            this.btn_user_role.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_user_role.Name = "btn_user_role";
            this.btn_user_role.SubItemsExpandWidth = 14;
            this.btn_user_role.Text = "用户授权";
            this.btn_user_role.Click += new System.EventHandler(this.btn_user_role_Click);
            // 
            // btn_password_edit
            // 
            this.btn_password_edit.Image = global::Zallavo.Properties.Resources._24x24icon__2__67;
            this.btn_password_edit.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_password_edit.Name = "btn_password_edit";
            this.btn_password_edit.SubItemsExpandWidth = 14;
            this.btn_password_edit.Text = "密码修改";
            this.btn_password_edit.Click += new System.EventHandler(this.btn_password_edit_Click);
            // 
            // btn_reset_password
            // 
            this.btn_reset_password.Image = global::Zallavo.Properties.Resources.liuxiang;
            this.btn_reset_password.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btn_reset_password.Name = "btn_reset_password";
            this.btn_reset_password.SubItemsExpandWidth = 14;
            this.btn_reset_password.Text = "重置密码";
            this.btn_reset_password.Click += new System.EventHandler(this.btn_reset_password_Click);
            // 
            // ribbonTabItem1
            // 
            this.ribbonTabItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItem1.HoverImage = global::Zallavo.Properties.Resources._24x24icon_01_hover;
            this.ribbonTabItem1.Image = global::Zallavo.Properties.Resources._24x24icon_01;
            this.ribbonTabItem1.Name = "ribbonTabItem1";
            this.ribbonTabItem1.Panel = this.ribbonPanel1;
            this.ribbonTabItem1.Text = "基础工具";
            // 
            // ribbonTabItem14
            // 
            this.ribbonTabItem14.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItem14.HoverImage = global::Zallavo.Properties.Resources._24x24icon_08_hover;
            this.ribbonTabItem14.Image = global::Zallavo.Properties.Resources._24x24icon_08;
            this.ribbonTabItem14.Name = "ribbonTabItem14";
            this.ribbonTabItem14.Panel = this.ribbonPanel15;
            this.ribbonTabItem14.Text = "基础管理";
            // 
            // ribbonTabItem2
            // 
            this.ribbonTabItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItem2.Checked = true;
            this.ribbonTabItem2.ColorTable = DevComponents.DotNetBar.eRibbonTabColor.Orange;
            this.ribbonTabItem2.HoverImage = ((System.Drawing.Image)(resources.GetObject("ribbonTabItem2.HoverImage")));
            this.ribbonTabItem2.Image = ((System.Drawing.Image)(resources.GetObject("ribbonTabItem2.Image")));
            this.ribbonTabItem2.Name = "ribbonTabItem2";
            this.ribbonTabItem2.Panel = this.ribbonPanel2;
            this.ribbonTabItem2.Text = "管线探测";
            // 
            // ribbonTabItem5
            // 
            this.ribbonTabItem5.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItem5.HoverImage = global::Zallavo.Properties.Resources._24x24icon_10_hover1;
            this.ribbonTabItem5.Image = global::Zallavo.Properties.Resources._24x24icon_101;
            this.ribbonTabItem5.Name = "ribbonTabItem5";
            this.ribbonTabItem5.Panel = this.ribbonPanel3;
            this.ribbonTabItem5.Text = "EMS信息管理";
            // 
            // ribbonTabItem7
            // 
            this.ribbonTabItem7.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItem7.HoverImage = global::Zallavo.Properties.Resources._24x24icon_04_hover1;
            this.ribbonTabItem7.Image = global::Zallavo.Properties.Resources._24x24icon_041;
            this.ribbonTabItem7.Name = "ribbonTabItem7";
            this.ribbonTabItem7.Panel = this.ribbonPanel7;
            this.ribbonTabItem7.Text = "标识器管理";
            // 
            // ribbonTabItem8
            // 
            this.ribbonTabItem8.Name = "ribbonTabItem8";
            this.ribbonTabItem8.Panel = this.ribbonPanel8;
            this.ribbonTabItem8.Text = "权限管理";
            // 
            // buttonItem19
            // 
            this.buttonItem19.Name = "buttonItem19";
            this.buttonItem19.Text = "buttonItem1";
            // 
            // buttonItemSJGL4_1
            // 
            this.buttonItemSJGL4_1.Name = "buttonItemSJGL4_1";
            this.buttonItemSJGL4_1.Text = "链接数据库";
            this.buttonItemSJGL4_1.Click += new System.EventHandler(this.buttonItemSJGL4_1_Click);
            // 
            // buttonItemSJGL4_2
            // 
            this.buttonItemSJGL4_2.Name = "buttonItemSJGL4_2";
            this.buttonItemSJGL4_2.Text = "管线入库";
            this.buttonItemSJGL4_2.Click += new System.EventHandler(this.buttonItemSJGL4_2_Click);
            // 
            // buttonItemSJGL4_3
            // 
            this.buttonItemSJGL4_3.Name = "buttonItemSJGL4_3";
            this.buttonItemSJGL4_3.Text = "附属物入库";
            this.buttonItemSJGL4_3.Click += new System.EventHandler(this.buttonItemSJGL4_3_Click);
            // 
            // buttonItemSJGL4_4
            // 
            this.buttonItemSJGL4_4.Name = "buttonItemSJGL4_4";
            this.buttonItemSJGL4_4.Text = "特征管点入库";
            this.buttonItemSJGL4_4.Click += new System.EventHandler(this.buttonItemSJGL4_4_Click);
            // 
            // buttonItem58
            // 
            this.buttonItem58.AutoExpandOnClick = true;
            this.buttonItem58.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem58.Name = "buttonItem58";
            this.buttonItem58.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem60,
            this.buttonItem61});
            this.buttonItem58.SubItemsExpandWidth = 14;
            this.buttonItem58.Text = "人员管理";
            // 
            // buttonItem60
            // 
            this.buttonItem60.Name = "buttonItem60";
            this.buttonItem60.Text = "人员修改";
            // 
            // buttonItem61
            // 
            this.buttonItem61.Name = "buttonItem61";
            this.buttonItem61.Text = "增加人员";
            // 
            // buttonItem65
            // 
            this.buttonItem65.AutoExpandOnClick = true;
            this.buttonItem65.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem65.Name = "buttonItem65";
            this.buttonItem65.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem66,
            this.buttonItem67});
            this.buttonItem65.SubItemsExpandWidth = 14;
            this.buttonItem65.Text = "专题图申请";
            // 
            // buttonItem66
            // 
            this.buttonItem66.Name = "buttonItem66";
            this.buttonItem66.Text = "待审核申请";
            // 
            // buttonItem67
            // 
            this.buttonItem67.Name = "buttonItem67";
            this.buttonItem67.Text = "已审核申请";
            // 
            // buttonItem71
            // 
            this.buttonItem71.AutoExpandOnClick = true;
            this.buttonItem71.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem71.Name = "buttonItem71";
            this.buttonItem71.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem79,
            this.buttonItem80});
            this.buttonItem71.SubItemsExpandWidth = 14;
            this.buttonItem71.Text = "打印申请";
            // 
            // buttonItem79
            // 
            this.buttonItem79.Name = "buttonItem79";
            this.buttonItem79.Text = "待审核申请";
            // 
            // buttonItem80
            // 
            this.buttonItem80.Name = "buttonItem80";
            this.buttonItem80.Text = "已审核申请";
            // 
            // buttonItem86
            // 
            this.buttonItem86.AutoExpandOnClick = true;
            this.buttonItem86.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
        }
    }
}
