/*
 * Sets up the main window when it opens. It hides ribbon tabs and buttons according to the rights
 * found in Utility.userRole, and it configures the globe control: its HUD buttons, display
 * options, rectangle-tracking styles and local .lgd layers. It reads the layer XML in filename
 * twice, first to fill the name-to-caption dictionary and the per-category layer lists, then to
 * build the layer tree. After that it loads the Oracle datasets on a background thread and hands
 * back to the UI thread to connect the server. MainFrm_Load fixes the call order, and several
 * steps rely on it: initLayout and doLoadDataForGlobalControl1 use what initGlobalMap has already
 * filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GeoScene.Globe;
using GeoScene.Data;
using System.IO;
using GeoScene.Engine;
using DevComponents.DotNetBar;
using System.Threading;
using WHC.Pager.WinControl;
using WHC.Pager.Entity;
using System.Data;
using System.Xml;
using DevComponents.DotNetBar.Metro;
using Microsoft.Win32;


namespace Zallavo
{
    //继承DevComponents.DotNetBar.Office2007Form
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        #region 设置 菜单
        /// <summary>
        /// Each right is looked up in Utility.userRole, and a negative IndexOf result means that
        /// right was not found. A missing tab-level right removes the whole tab and hides its
        /// panel. A tab-level right that is present leads to a check of each button right inside
        /// that tab.
        /// </summary>
        public void MenuSet()
        {
            // This tab is removed for every user, whatever the role.
            ribbonControl1.Items.Remove(ribbonTabItem14);
            

            //权限管理
            if (Utility.userRole.IndexOf("权限管理") < 0)
            {
                // The tab item and its panel are handled together, so no orphaned panel stays
                // visible after the tab is gone.
                ribbonControl1.Items.Remove(ribbonTabItem8);
                ribbonPanel8.Visible = false;
            }
            else
            {
                // Select is called on every kept tab in turn, so the last kept tab in this method
                // ends up selected. That is the basic-tools tab whenever that right is present.
                ribbonTabItem8.Select(); 
                
                //用户管理
                if (Utility.userRole.IndexOf("用户管理") < 0)
                {
                    btn_user_info.Visible = false;
                }
                //角色管理
                if (Utility.userRole.IndexOf("角色管理") < 0)
                {
                    btn_role_info.Visible = false;
                }
                //资源管理
                if (Utility.userRole.IndexOf("资源管理") < 0)
                {
                    btn_resc_info.Visible = false;
                }
                //角色授权
                if (Utility.userRole.IndexOf("角色授权") < 0)
                {
                    btn_role_resc.Visible = false;
                }
                //用户授权
                if (Utility.userRole.IndexOf("用户授权") < 0)
                {
                    btn_user_role.Visible = false;
                }
                //密码修改
                if (Utility.userRole.IndexOf("密码修改") < 0)
                {
                    btn_password_edit.Visible = false;
                }
                //重置密码
                if (Utility.userRole.IndexOf("重置密码") < 0)
                {
                    btn_reset_password.Visible = false;
                }
            }

            //标识器管理
            if (Utility.userRole.IndexOf("标识器管理") < 0)
            {
                ribbonControl1.Items.Remove(ribbonTabItem7);
                ribbonPanel7.Visible = false;
            }
            else
            {
                ribbonTabItem7.Select(); 
                
                //透明度设置
                if (Utility.userRole.IndexOf("透明度设置") < 0)
                {
                    // The same "透明度设置" right also controls sliderGroundTransSet1 in the
                    // basic-tools tab, so one right governs both sliders.
                    slider4ground.Visible = false;
                }
            }

            //EMS信息管理
            if (Utility.userRole.IndexOf("EMS信息管理") < 0)
            {
                ribbonControl1.Items.Remove(ribbonTabItem5);
                ribbonPanel3.Visible = false;
            }
            else
            {
                ribbonTabItem5.Select(); 
               
                //探测仪管理
                if (Utility.userRole.IndexOf("探测仪管理") < 0)
                {
                    btn_device.Visible = false;
                }
                //巡检人员管理
                if (Utility.userRole.IndexOf("巡检人员管理") < 0)
                {
                    btn_Person.Visible = false;
                }
                //施工图导出
                if (Utility.userRole.IndexOf("施工图导出") < 0)
                {
                    btn_constructMap.Visible = false;
                }
                //文档管理
                if (Utility.userRole.IndexOf("文档管理") < 0)
                {
                    buttonItem9.Visible = false;
                }
            }

            //管线探测
            if (Utility.userRole.IndexOf("管线探测") < 0)
            {
                ribbonControl1.Items.Remove(ribbonTabItem2);
                ribbonPanel2.Visible = false;
            }
            else
            { 
                
                // In this tab the online-task button is hidden for every role, while its sibling
                // buttons depend on their own rights.
                ribbonTabItem2.Select(); 

                //工单管理
                if (Utility.userRole.IndexOf("工单管理") < 0)
                {
                    buttonItem_TaskManager.Visible = false;
                }
                //在线作业
                buttonItem_OnlineTask.Visible = false;
                //事件管理
                if (Utility.userRole.IndexOf("事件管理") < 0)
                {
                    buttonItem_Event.Visible = false;
                }
            }

            //基础工具
            if (Utility.userRole.IndexOf("基础工具") < 0)
            {
                ribbonControl1.Items.Remove(ribbonTabItem1);
                ribbonPanel1.Visible = false;
            }
            else
            {
                ribbonTabItem1.Select(); 
               
                //地上模式
                if (Utility.userRole.IndexOf("地上模式") < 0)
                {
                    buttonItem87.Visible = false;
                }
                //地下模式
                if (Utility.userRole.IndexOf("地下模式") < 0)
                {
                    buttonItem88.Visible = false;
                }
                //行走模式
                if (Utility.userRole.IndexOf("行走模式") < 0)
                {
                    buttonItem27.Visible = false;
                }
                //透明度设置
                if (Utility.userRole.IndexOf("透明度设置") < 0)
                {
                    sliderGroundTransSet1.Visible = false;
                }
                //快速定位
                if (Utility.userRole.IndexOf("快速定位") < 0)
                {
                    buttonItem91.Visible = false;
                }
                //图层管理
                if (Utility.userRole.IndexOf("图层管理") < 0)
                {
                    buttonItem1.Visible = false;
                }
                //图例管理
                if (Utility.userRole.IndexOf("图例管理") < 0)
                {
                    btnlegendSet.Visible = false;
                }
            }

            // If every tab has been removed, the ribbon itself is hidden instead of showing an
            // empty strip.
            if (ribbonControl1.Items.Count <= 0)
                ribbonControl1.Visible = false;

        }
        #endregion

        #region 初始化布局
        /// <summary>
        /// Scales the widths of the listed buttons and labels to the primary screen, then sets the
        /// default state of the sidebar, combo boxes and split panel.
        /// </summary>
        private void initLayout()
        {
            #region 获取屏幕长宽并进行自适应缩放
            int nWidth = Screen.PrimaryScreen.Bounds.Width;//X轴的像素数
            double dWidth = (double)nWidth;

            
            double dScale;
            // Scaling only grows controls, using 1440 px as the base width. For example, on a 1920
            // px screen dScale is 1.333, so a 90 px button becomes (int)120.0 = 120 px. Screens
            // 1440 px wide or narrower keep their designer widths.
            if (nWidth > 1440)
            {
                dScale = dWidth / 1440.0;
                this.buttonX1.Width = (int)(this.buttonX1.Width * dScale);
                this.buttonX2.Width = (int)(this.buttonX2.Width * dScale);
                this.buttonX4.Width = (int)(this.buttonX4.Width * dScale);
                this.buttonX5.Width = (int)(this.buttonX5.Width * dScale);
                this.buttonX6.Width = (int)(this.buttonX6.Width * dScale);
                this.buttonX7.Width = (int)(this.buttonX7.Width * dScale);
                this.buttonX8.Width = (int)(this.buttonX8.Width * dScale);
                this.buttonX9.Width = (int)(this.buttonX9.Width * dScale);
                this.buttonX12.Width = (int)(this.buttonX12.Width * dScale);
                this.buttonX14.Width = (int)(this.buttonX14.Width * dScale);
                this.buttonX15.Width = (int)(this.buttonX15.Width * dScale);
                this.buttonX16.Width = (int)(this.buttonX16.Width * dScale);
                this.buttonX17.Width = (int)(this.buttonX17.Width * dScale);

                // The (int) cast truncates, so a scaled width of 100.9 becomes 100.
                this.labelX1.Width = (int)(this.labelX1.Width * dScale);
                this.labelX2.Width = (int)(this.labelX2.Width * dScale);
                this.labelX3.Width = (int)(this.labelX3.Width * dScale);
                this.labelX6.Width = (int)(this.labelX6.Width * dScale);
                this.labelX8.Width = (int)(this.labelX8.Width * dScale);
                this.labelX9.Width = (int)(this.labelX9.Width * dScale);
                this.labelX12.Width = (int)(this.labelX12.Width * dScale);
                this.labelX13.Width = (int)(this.labelX13.Width * dScale);
                this.labelX14.Width = (int)(this.labelX14.Width * dScale);
                this.labelX16.Width = (int)(this.labelX16.Width * dScale);
                this.labelX17.Width = (int)(this.labelX17.Width * dScale);
                this.labelX11.Width = (int)(this.labelX11.Width * dScale);
                this.labelX19.Width = (int)(this.labelX19.Width * dScale);
                this.labelX21.Width = (int)(this.labelX21.Width * dScale);
                this.labelX22.Width = (int)(this.labelX22.Width * dScale);
                this.labelX24.Width = (int)(this.labelX24.Width * dScale);
            }
            #endregion

           
         
            sideBar1.Visible = false;
            sideBar1.ExpandedPanel = sideBarPanelItem3;
            // The combo boxes are cleared before filling, so calling this method again does not
            // duplicate entries.
            comboBoxEx1.Items.Clear();
            comboBoxEx2.Items.Clear();
            comboBoxEx3.Items.Clear();
            comboBoxEx4.Items.Clear();
            comboBoxLayer.Items.Clear();
            // m_PipelineLayerNames is filled by initGlobalMap, so this method must run after it,
            // or the five combo boxes stay empty.
            for (int i = 0; i < m_PipelineLayerNames.Count; i++)
            {
                comboBoxEx1.Items.Add(m_PipelineLayerNames[i]);
                comboBoxEx2.Items.Add(m_PipelineLayerNames[i]);
                comboBoxEx3.Items.Add(m_PipelineLayerNames[i]);
                comboBoxEx4.Items.Add(m_PipelineLayerNames[i]);
                comboBoxLayer.Items.Add(m_PipelineLayerNames[i]);
            }
            // Hides the second split panel so the first panel takes the full area.
            splitContainer1.Panel2Collapsed = true;

            // Marks the above-ground mode button as checked, which is the default viewing mode.
            buttonItem87.Checked = true;

            //显示地上模式下的位置管理页面
            ribbonTabItem1.Select();
            sideBarPanelItem3.Visible = false;
            layerTree.Visible = false;
            controlContainerItem3.Visible = false;
            
            // The sidebar is shown only when sideBarPanelItem4 is visible; otherwise the sidebar
            // stays hidden.
            if (sideBarPanelItem4.Visible)
            {
                sideBar1.Visible = true;
                controlContainerItem5.Visible = true;
            }
            else
            {
                sideBar1.Visible = false;
            }
            this.Refresh();

            // Applies the ground transparency value held in optiValue to the basic-tools slider.
            sliderGroundTransSet1.Value = optiValue;
           
           
        }
        #endregion

        #region 初始化装载
        /// <summary>
        /// Creates the HUD buttons and sets the globe's display options and tracking styles, adds
        /// the temporary, city-line and tunnel layers from the startup folder, and ends by hooking
        /// the globe events.
        /// </summary>
        private void initGlobalControl()
        {
            btnToolSelect = new GSOHudButton();
            // The select button is offset to (20, 50), which puts it under the pan button at (20,
            // 15) in the top-left corner. The two buttons differ only by image, offset and Name
            // ("1" and "0").
            btnToolSelect.SetImage(Application.StartupPath + "\\Resource\\image\\select1.png");
            btnToolSelect.FadeOut = false;
            btnToolSelect.Align = EnumAlign.GSO_ALIGN_LEFT_TOP;
            btnToolSelect.SetOffset(20, 50);
            btnToolSelect.Name = "1";
            btnToolSelect.HeightFixed = true;
            btnToolSelect.WidthFixed = true;
            globeControl1.Globe.AddHudControl(btnToolSelect);
            // This only makes the grid's columns size themselves to fit every cell; it does not
            // affect the HUD buttons.
            dataGridViewX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            btnToolNone = new GSOHudButton();
            btnToolNone.SetImage(Application.StartupPath + "\\Resource\\image\\Pan1.png");
            btnToolNone.FadeOut = false;
            btnToolNone.Align = EnumAlign.GSO_ALIGN_LEFT_TOP;
            btnToolNone.SetOffset(20, 15);
            btnToolNone.Name = "0";
            btnToolNone.HeightFixed = true;
            btnToolNone.WidthFixed = true;
            globeControl1.Globe.AddHudControl(btnToolNone);

            //图例
            legend = new GSOHudButton();
            // The legend image is loaded from Resource under the startup path and pinned to the
            // bottom-right corner. It starts hidden.
            legend.SetImage(Application.StartupPath + "/Resource/图例P.jpg");
            legend.SetOffset(0, 15);
            // Minimum and maximum opacity are both 1 and fading is off, so the legend's opacity
            // never changes on hover.
            legend.MinOpaque = 1;
            legend.MaxOpaque = 1;
            legend.FadeOut = false;
            legend.Name = "legend";

            legend.Align = EnumAlign.GSO_ALIGN_RIGHT_BOTTOM;
            legend.Visible = false;
            globeControl1.Globe.AddHudControl(legend);


            this.globeControl1.Globe.UnderGroundFloor.Visible = false;
            this.globeControl1.Globe.OverviewControl.Visible = false;
            this.globeControl1.Globe.ScalerControl.Visible = false;
            this.globeControl1.Globe.LatLonGrid.Visible = false;
            // The camera-state text is hidden here and turned back on after the project name is
            // set.
            this.globeControl1.Globe.StatusBar.SetTextVisible(EnumStatusBarText.GSO_STATUS_TEXT_CAMERA_STATE, false);
            this.globeControl1.Globe.Antialiasing = true;
            this.globeControl1.Globe.FeatureMouseOverEnable = true;
            this.globeControl1.Globe.ModelUseLighting = true;
            this.globeControl1.Globe.EditSnapObject = false;

            this.globeControl1.Globe.MaxUserBackgroundAlt = 20000;
            this.globeControl1.Globe.UserBackgroundColorValid = true;
            this.globeControl1.Globe.UserBackgroundColor = Color.White;
            this.globeControl1.Globe.FlyAlongLineSpeed = m_dFlyAlongLineSpeed;
            this.globeControl1.Globe.FlyAlongLineRotateSpeed = m_dFlyAlongLineRotateSpeed;
            // Triples whatever fly-to-point speed the globe had at this moment.
            this.globeControl1.Globe.FlyToPointSpeed = this.globeControl1.Globe.FlyToPointSpeed * 3;//飞向点的速度
            this.globeControl1.Globe.EditSnapObject = true;

            // Lets the globe free memory for content outside the view.
            this.globeControl1.Globe.IsReleaseMemOutOfView = true;
            this.globeControl1.Globe.ControlPanel.Visible = true;

           
            // The as-casts assume the rectangle tool uses simple 3D polygon and line styles. With
            // any other style type the cast yields null and the next line throws.
            GSOSimplePolygonStyle3D trackPolygonStyle = globeControl1.Globe.TrackRectTool.TrackingPolygonStyle as GSOSimplePolygonStyle3D;
            // An alpha of 0 makes the rectangle's fill fully transparent, so only its outline is
            // drawn, both while dragging and when finished.
            trackPolygonStyle.FillColor = Color.FromArgb(0, 0, 0, 0);

            GSOSimplePolygonStyle3D polygonStyle = globeControl1.Globe.TrackRectTool.PolygonStyle as GSOSimplePolygonStyle3D;
            polygonStyle.FillColor = Color.FromArgb(0, 0, 0, 0);

            GSOSimpleLineStyle3D lineStyleIml = globeControl1.Globe.TrackRectTool.PolygonStyle.OutlineStyle as GSOSimpleLineStyle3D;
            lineStyleIml.LineType = EnumLineType.GSO_LINETYPE_SOLID;

            GSOSimpleLineStyle3D lineStyleMouse = globeControl1.Globe.TrackRectTool.TrackingPolygonStyle.OutlineStyle as GSOSimpleLineStyle3D;
            lineStyleMouse.LineType = EnumLineType.GSO_LINETYPE_SOLID;
            // Gives the rubber-band outline a solid 1 px line in the RGB colour (0, 174, 255)
            // while the mouse drags.
            lineStyleMouse.LineColor = Color.FromArgb(0,174, 255);
            lineStyleMouse.LineWidth = 1;

            //临时图层
            globeControl1.Globe.StatusBar.SetProject(Utility.projectStr); 
            // Turns the camera-state text back on now that the project name has been set on the
            // status bar.
            this.globeControl1.Globe.StatusBar.SetTextVisible(EnumStatusBarText.GSO_STATUS_TEXT_CAMERA_STATE, true);  

            // The temporary layer is loaded from tempLgdData.lgd. Its altitude limit is set only
            // if the load returned a layer.
            this.layerTemp = this.globeControl1.Globe.Layers.Add(Application.StartupPath + "\\tempLgdData.lgd");   
            if(this.layerTemp !=null)
            {
                 this.layerTemp.MaxVisibleAltitude = 1000;
            }

            //城市七线
            this.globeControl1.Globe.Layers.Add(Application.StartupPath + @"/城市七线/城市红线.lgd");
            // These Layers.Add results are not checked, so a missing city-line or tunnel file does
            // not stop the startup.
            this.globeControl1.Globe.Layers.Add(Application.StartupPath + @"/城市七线/城市橙线.lgd");
            this.globeControl1.Globe.Layers.Add(Application.StartupPath + @"/城市七线/城市黄线.lgd");
            this.globeControl1.Globe.Layers.Add(Application.StartupPath + @"/城市七线/城市绿线.lgd");
            this.globeControl1.Globe.Layers.Add(Application.StartupPath + @"/城市七线/城市蓝线.lgd");
            this.globeControl1.Globe.Layers.Add(Application.StartupPath + @"/城市七线/城市紫线.lgd");
            this.globeControl1.Globe.Layers.Add(Application.StartupPath + @"/城市七线/城市黑线.lgd");
            this.globeControl1.Globe.Layers.Add(Application.StartupPath + @"/隧道.lgd");


                
            // Events are hooked only after every local layer has been added.
            registerEvent();
           
            
          

        }
        #endregion

        #region 注册驱动事件
        /// <summary>
        /// Attaches the globe's HUD, feature, mouse, camera and tracking-end events to their
        /// handlers. It returns false only when globeControl1 is null; initGlobalControl ignores
        /// the result.
        /// </summary>
        private bool registerEvent()
        {
            if (this.globeControl1 == null)
                return false;

            // Each call adds another subscription, so calling this method twice would make every
            // handler run twice per event.
            this.globeControl1.HudControlMouseDownEvent += new HudControlMouseDownEventHandler(globeControl1_HudControlMouseDownEvent);
            this.globeControl1.HudControlMouseIntoEvent += new HudControlMouseIntoEventHandler(globeControl1_HudControlMouseIntoEvent);
            this.globeControl1.HudControlMouseOutEvent += new HudControlMouseOutEventHandler(globeControl1_HudControlMouseOutEvent);
            this.globeControl1.AfterNetLayerAddEvent += new AfterNetLayerAddEventHandler(this.globeControl1_AfterNetLayerAddEvent);
            this.globeControl1.FeatureMouseClickEvent += new FeatureMouseClickEventHandler(globeControl1_FeatureMouseClickEvent);
            this.globeControl1.FeatureMouseHoverEvent += new FeatureMouseHoverEventHandler(globeControl1_FeatureMouseHoverEvent);
            this.globeControl1.MouseDoubleClick += new MouseEventHandler(globeControl1_MouseDoubleClick);
            this.globeControl1.MouseClick += new MouseEventHandler(globeControl1_MouseClick);
            this.globeControl1.MouseWheel += new MouseEventHandler(globeControl1_MouseWheel);
            this.globeControl1.CameraBeginMoveEvent += new CameraBeginMoveEventHandler(globeControl1_CameraBeginMoveEvent);///飞行相机时，记录当前相机位置信息
            this.globeControl1.TrackPolylineEndEvent += new TrackPolylineEndEventHandler(globeControl1_TrackPolylineEndEvent);///存在搜索
            this.globeControl1.TrackPolygonEndEvent += new TrackPolygonEndEventHandler(globeControl1_TrackPolygonEndEvent);///存在搜索
            this.globeControl1.TrackRectEndEvent += new TrackRectEndEventHandler(globeControl1_TrackRectEndEvent);///存在搜索 //四至缩小
            
            return true;
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// Starts the dataset loading without blocking the form. MainFrm_Load goes on to the camera
        /// jump while the loading is still running.
        /// </summary>
        private void loadData()
        {
            Thread workerThread = new Thread(doLoadDataForGlobalControl1);
            // Making it a background thread means it cannot keep the process alive once the form
            // closes.
            workerThread.IsBackground = true;
            workerThread.Start();
            
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from the loader. It connects to the server at
        /// Utility.serverip and Utility.serverport with empty credentials, then ticks the "实测数据"
        /// group.
        /// </summary>
        private void connectServer()
        {
            globeControl1.Globe.ConnectServer(@Utility.serverip, Utility.serverport, "", "");

            foreach (TreeNode layerSetNode in layerTree.Nodes)
            {
                // Only top-level nodes with children are considered, and only the one whose text
                // is "实测数据" is changed.
                if (layerSetNode.Nodes.Count > 0)
                {

                    if (layerSetNode.Text == "实测数据")
                    {
                        // Ticks the group node, its children and their children, so all three
                        // levels of that group start checked.
                        layerSetNode.Checked = true;
                        foreach (TreeNode supernode in layerSetNode.Nodes)
                        {
                            supernode.Checked = true;
                            foreach (TreeNode subNode in supernode.Nodes)
                            {
                                subNode.Checked = true;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Runs on the worker thread started by loadData.
        /// </summary>
        private void doLoadDataForGlobalControl1()
        {
            try
            {
                // Called with 10000 on the layers already present, before any Oracle dataset is
                // added.
                globeControl1.Globe.Layers.MoveDown(10000);
                //  Oracle
       
                Utility.dataSource = globeControl1.Globe.DataManager.OpenOracleDataSource(Utility.DBServer.Trim() + "/" + Utility.dbdatabase.Trim(), "", "", Utility.userID, Utility.DBPassword);
                // The data source name joins the trimmed server and database with a slash, for
                // example "host" and "orcl" give "host/orcl". Utility.userID and
                // Utility.DBPassword are passed as the user name and password.
                if (Utility.dataSource != null)
                {
                    for (int i = 0; i < Utility.dataSource.DatasetCount; i++)
                    {
                        GSODataset dataset = Utility.dataSource.GetDatasetAt(i);
                        // Only datasets whose Caption is a key in dictionaryNetLayerNameAndCaption
                        // are added, and that dictionary comes from initGlobalMap. Each one's
                        // caption is replaced by its Name before it is added.
                        if ((dataset != null) && dictionaryNetLayerNameAndCaption.ContainsKey(dataset.Caption))
                        {
                            dataset.Caption = dataset.Name;
                            globeControl1.Globe.Layers.Add(dataset);
                        }
                    }
                }
                //委托调用
                LoadDataForGlobalControl aa = new LoadDataForGlobalControl(connectServer);
                // The delegate is marshalled to the UI thread, so connectServer runs there
                // after all matching datasets have been added.
                this.Invoke(aa);

            }
            catch (Exception ex)
            {
                // Any failure shows its message from the worker thread. An exception raised before
                // Invoke means connectServer never runs.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 加载图层树列表（图例定位在树列表里）
        /// <summary>
        /// Builds the layer tree. It starts with a checked "临时图层" node, then adds every layer
        /// element from the XML in filename, at any depth, as an unchecked three-level branch.
        /// </summary>
        private void initLayerTree()
        {
            //临时图层
            layerManagerNode = new TreeNode();
            layerManagerNode.ImageIndex = 0;
            layerManagerNode.SelectedImageIndex = 0;
            layerManagerNode.Checked = true;
            layerManagerNode.Text = "临时图层";
            layerTree.Nodes.Add(layerManagerNode);



            XmlDocument xmldoc = new XmlDocument();
            // A null resolver stops XmlDocument from fetching external DTDs or entities while
            // loading the file.
            xmldoc.XmlResolver = null;
            xmldoc.Load(filename);
            XmlNodeList xnodelist = xmldoc.SelectNodes("//layer");
            foreach (XmlNode xnode in xnodelist)
            {
                TreeNode newNode = new TreeNode();
                // Each layer element needs a label attribute. Without it, Attributes["label"] is
                // null and reading Value throws.
                string str = xnode.Attributes["label"].Value;
                newNode.Text = str;
                newNode.Checked = false;
                layerTree.Nodes.Add(newNode);

                XmlNodeList children = xnode.ChildNodes;

                // ChildNodes holds every node, not just elements. Each child must carry a label
                // attribute, and anything without attributes, such as a comment, makes this loop
                // throw.
                foreach (XmlNode child in children)
                {
                    TreeNode newNodechild = new TreeNode();
                    string strlabel = child.Attributes["label"].Value;
                    newNodechild.Text = strlabel;
                    // The second-level Tag is "type|label" when a type attribute exists and just
                    // the label otherwise. For example, type "db" and label "A" give "db|A".
                    if (child.Attributes["type"] != null)
                    {
                        string strtype = child.Attributes["type"].Value;
                        newNodechild.Tag = strtype + "|" + strlabel;
                    }
                    else
                    {
                        newNodechild.Tag = strlabel;
                    }

                    newNodechild.Checked = false;
                    newNode.Nodes.Add(newNodechild);

                    XmlNodeList childChildNodes = child.ChildNodes;
                    foreach (XmlNode childchild in childChildNodes)
                    {
                        TreeNode newNodeChildChild = new TreeNode();
                        // Third-level nodes must carry type, layer and label attributes, or the
                        // lookup throws.
                        string strChildtype = childchild.Attributes["type"].Value;
                        string strlayer = childchild.Attributes["layer"].Value;
                        string strChildlabel = childchild.Attributes["label"].Value;
                        newNodeChildChild.Text = strChildlabel;
                        // The third-level Tag joins the parent's label and its own, for example
                        // parent "A" and child "B" give "A|B".
                        newNodeChildChild.Tag = strlabel + "|" + strChildlabel;
                        newNodeChildChild.Checked = false;
                        newNodechild.Nodes.Add(newNodeChildChild);
                    }
                }
            }
        }
        #endregion

        #region 加载地图
        /// <summary>
        /// Reads every layerchild element from the XML in filename. It fills the name-to-caption
        /// dictionary and sorts db layers into category lists; only the presence of a flag
        /// attribute matters, not its value.
        /// </summary>
        private void initGlobalMap()
        {
            //设置树图表
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filename);

            XmlNodeList xnodelist = xmldoc.SelectNodes("//layerchild");

            foreach (XmlNode xnode in xnodelist)
            {
                string strtype = xnode.Attributes["type"].Value;
                string striconurl = xnode.Attributes["layer"].Value;
                string strlabel = xnode.Attributes["label"].Value;


                // Dictionary.Add throws on a duplicate key. So each layer attribute must be unique
                // in the file, and this method must run only once per form.
                dictionaryNetLayerNameAndCaption.Add(striconurl, strlabel);

                // For non-db entries only isRoad matters. When several entries carry it, the last
                // one read sets roadLayerName.
                if (strtype != "db")
                {
                    if (xnode.Attributes["isRoad"] != null)
                    {
                        roadLayerName = strlabel;
                    }
                }
                else
                {
                    // For db entries the first flag present wins, checked in the order pipeline,
                    // work well, valve, access, character. A flagged entry puts its label in one
                    // list and its layer name in g1layername. A db entry with none of these flags
                    // is only added to the dictionary.
                    if (xnode.Attributes["isPipeLine"] != null)
                    {
                        m_PipelineLayerNames.Add(strlabel);
                        g1layername.Add(striconurl);
                    }
                    else if (xnode.Attributes["isWorkWell"] != null)
                    {
                        workwellLayerNames.Add(strlabel);
                        g1layername.Add(striconurl);
                    }

                    else if (xnode.Attributes["isValve"] != null)
                    {
                        valueLayerNames.Add(strlabel);
                        g1layername.Add(striconurl);

                    }
                    else if (xnode.Attributes["isAccess"] != null)
                    {

                        instrumenLayerNames.Add(strlabel);
                        g1layername.Add(striconurl);
                    }
                    else if (xnode.Attributes["isCharacter"] != null)
                    {
                        pipefittingLayerNames.Add(strlabel);
                        g1layername.Add(striconurl);
                    }



                }
            }
        }

        #endregion

        #region 图标树（应为临时图层，因为显示目前可操作的所有图层）

        /// <summary>
        /// Builds the marker tree. The root "标注管理" node holds one child for each of the ten named
        /// .lgd files found in the 标注管理 folder.
        /// </summary>
        private void initMarkerTree()
        {
            TreeNode markerNode = new TreeNode();
            markerNode.ImageIndex = 0;
            markerNode.SelectedImageIndex = 0;
            markerNode.Checked = true;
            markerNode.Text = "标注管理";
            layerMarkerTree.Nodes.Add(markerNode);

            string[] names = new string[] { "标高标注", "管径标注", "埋深标注", "坐标标注", "坡度标注", "属性标注", "自定义标注", "距离标注", "红线工具", "扯旗标注"  };


            for (int i = 0; i < names.Length; i++)
            {
                // Files that are missing are skipped, and so are files that Layers.Add returns
                // null for. The tree can therefore hold fewer than ten children.
                if (File.Exists(Application.StartupPath + "\\标注管理\\" + names[i] + ".lgd"))
                {
                    GSOLayer layer = globeControl1.Globe.Layers.Add(Application.StartupPath + "\\标注管理\\" + names[i] + ".lgd");
                    if (layer != null)
                    {
                        TreeNode markerLayerNode = new TreeNode();
                        markerLayerNode.Text = layer.Caption;
                        markerLayerNode.ImageIndex = 0;
                        markerLayerNode.SelectedImageIndex = 0;
                        // The node's check state mirrors the layer's visibility, and its Tag holds
                        // the GSOLayer itself.
                        markerLayerNode.Checked = layer.Visible;
                        markerLayerNode.Tag = layer;
                        // Nodes[0] is markerNode only when layerMarkerTree had no nodes before
                        // this method ran.
                        layerMarkerTree.Nodes[0].Nodes.Add(markerLayerNode);
                    }
                }
            }
        }

        #endregion

        #region 测试--委托函数-->异步--界面线程之间的通讯
        /// <summary>
        /// A parameterless delegate type with the same signature as connectServer, used to pass it
        /// to Invoke from the worker thread.
        /// </summary>
        public delegate void LoadDataForGlobalControl();
        #endregion

        #region 窗口加载Form加载事件
        private void MainFrm_Load(object sender, EventArgs e)
        {
            ///建立三维数据源 initGlobalControl(){registerEvent()} 
            ///加载地图 initGlobalMap()
            ///以树的形式加载(工具*临时图层*实测数据)图层 {initLayerTree() initMarkerTree()} layerTree layerMarkerTree{Tag--GSOLayer}
            initGlobalControl();
            // initGlobalMap must come before initLayout, which fills the combo boxes from
            // m_PipelineLayerNames. It must also come before loadData, whose dataset filter uses
            // dictionaryNetLayerNameAndCaption.
            initGlobalMap();
            initLayerTree();
            initMarkerTree();

            
            //设置默认按钮
            initLayout();
            //加载显示图层
            loadData();
            
            //加载到制定投影经纬度
            double lon=Convert.ToDouble(Utility.Query_Fields["经纬度坐标"].ToString().Split(',')[0]);
            double lat= Convert.ToDouble(Utility.Query_Fields["经纬度坐标"].ToString().Split(',')[1]);
            double heading= Convert.ToDouble(Utility.Query_Fields["经纬度坐标"].ToString().Split(',')[2]);

            // The camera jump happens immediately and does not wait for the background dataset
            // load to finish.
            jumpToCameraState(lon, lat, heading);
        }
        #endregion

        #region 图层事件
        /// <summary>
        /// When a network layer is added, a caption that matches a dictionary key, which is an XML
        /// layer attribute, is replaced by the label mapped to it. Captions with no match are left
        /// as they are.
        /// </summary>
        private void globeControl1_AfterNetLayerAddEvent(object sender, AfterNetLayerAddEventArgs e)
        {

            if ((e.Layer != null) && dictionaryNetLayerNameAndCaption.ContainsKey(e.Layer.Caption))
            {

                e.Layer.Caption = dictionaryNetLayerNameAndCaption[e.Layer.Caption];



            }
        }
        #endregion 

        #region 添加要素节点到我的位置

        /// <summary>
        /// Walks a feature collection and copies each non-folder feature into the globe's memory
        /// layer under myPlaceNode. Folders are not shown as nodes; their contents are added
        /// directly at the same level.
        /// </summary>
        private void AddFeaturesNodeToMyPlace(GSOFeatures features)
        {
            if (features == null || features.Length == 0)
                return;

            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature feature = features[i] as GSOFeature;
                if (feature.Type == EnumFeatureType.GSO_FEATURE_TYPE_FOLDER)
                {
                    GSOFeatureFolder folder = feature as GSOFeatureFolder;
                    // Recursion goes through nested folders to any depth. An empty or null folder
                    // collection returns at once.
                    AddFeaturesNodeToMyPlace(folder.Features);
                }
                else
                {
                    TreeNode newChildTreeNode = new TreeNode();                    
                    newChildTreeNode.Text = feature.Name;
                    newChildTreeNode.Tag = feature.Name;
                    if (feature.Geometry != null)
                    {
                        switch (feature.Geometry.Type)
                        {
                            case EnumGeometryType.GSO_GEO_POINT3D:
                            case EnumGeometryType.GSO_GEO_POINTPLACEMARK:
                                newChildTreeNode.ImageIndex = 3;
                                newChildTreeNode.SelectedImageIndex = 3;
                                break;
                            case EnumGeometryType.GSO_GEO_LINE3D:
                                newChildTreeNode.ImageIndex = 4;
                                newChildTreeNode.SelectedImageIndex = 4;
                                break;
                            case EnumGeometryType.GSO_GEO_POLYGON3D:
                                newChildTreeNode.ImageIndex = 5;
                                newChildTreeNode.SelectedImageIndex = 5;
                                break;
                            case EnumGeometryType.GSO_GEO_MODEL:
                            case EnumGeometryType.GSO_GEO_SPHERE:
                            case EnumGeometryType.GSO_GEO_CYLINDER:
                            case EnumGeometryType.GSO_GEO_ARROWCYLINDER:
                            case EnumGeometryType.GSO_GEO_BOX:
                            case EnumGeometryType.GSO_GEO_TEXTBOX:
                            case EnumGeometryType.GSO_GEO_CONE:
                            case EnumGeometryType.GSO_GEO_TUBE:
                            case EnumGeometryType.GSO_GEO_DISK:
                            case EnumGeometryType.GSO_GEO_RECTANGLE:
                            case EnumGeometryType.GSO_GEO_POLYGON3DEX:
                            case EnumGeometryType.GSO_GEO_SKYDOME:
                            case EnumGeometryType.GSO_GEO_ELLIPSOID:
                                newChildTreeNode.ImageIndex = 6;
                                newChildTreeNode.SelectedImageIndex = 6;
                                break;
                            case EnumGeometryType.GSO_GEO_TEXT:
                                newChildTreeNode.ImageIndex = 7;
                                newChildTreeNode.SelectedImageIndex = 7;
                                break;
                            default:
                                break;
                        }
                    }
                    // The node's check state and Tag come from the feature returned by AddFeature,
                    // not the source feature. This Tag replaces the name stored a few lines above.
                    GSOFeature newFeature = globeControl1.Globe.MemoryLayer.AddFeature(feature);
                    newChildTreeNode.Checked = newFeature.Visible;
                    newChildTreeNode.Tag = newFeature;
                    myPlaceNode.Nodes.Add(newChildTreeNode);
                }
            }
        }
        #endregion

        //查询 Fields_Name
        private bool isContainName(string[] array, string name)
        {
            // Linear scan with exact string equality that stops at the first match. It returns
            // false for an empty array and throws if the array itself is null.
            bool state = false;
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == name)
                {
                    state = true;
                    break;
                }
            }
            return state;
        }


       
    }
}
