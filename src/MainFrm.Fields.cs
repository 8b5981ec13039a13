/*
 * Holds the main window's shared state and builds its starting layout. The field block gathers
 * layer-name lists, drawing and analysis flags, flight and dig parameters, statistics dictionaries
 * and alarm thresholds that the form's other methods read and change. The constructor runs
 * InitializeComponent first, takes the globe control from PipeSys, docks the panels so only the
 * globe view shows, creates the two balloons on the globe's window handle, and then calls MenuSet
 * and RigthMenuSet. RigthMenuSet trims the right-click menu by testing Utility.userRole for each
 * permission name, dropping a whole top item when its name is absent and otherwise dropping each
 * absent sub-item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OracleClient;
using System.Drawing;
using System.Windows.Forms;
using Zallavo.udfiles;
using DevComponents.DotNetBar;
using GeoScene.Data;

namespace Zallavo
{
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        #region 变量定义区

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The three tree-node references start as null, so any code that reads them must check for
        /// null until they are assigned.
        /// </summary>
        private System.Windows.Forms.TreeNode terrainManagerNode = null;
        private System.Windows.Forms.TreeNode layerManagerNode = null;
        private System.Windows.Forms.TreeNode myPlaceNode = null;

        /// <summary>
        /// The form starts out of full-screen mode, with an empty rectangle as the stored bounds.
        /// </summary>
        private bool m_bFullScreen = false;
        private Rectangle m_rcOld = new Rectangle(0, 0, 0, 0);

        //红线
        public bool frmRedlineResult = false;
        //拓扑
        public bool boolfrmShResult = false;
        /// <summary>
        /// These result flags are public, so code outside this class can read and set them as well
        /// as the form itself.
        /// </summary>
        public bool boolfrmModify = false;
        
        /// <summary>
        /// 管段图层名称列表
        /// </summary>
        private List<string> m_PipelineLayerNames = new List<string>();
        /// <summary>
        /// 井盖图层名称列表
        /// </summary>
        private List<string> workwellLayerNames = new List<string>();
        /// <summary>
        /// 阀门图层名称列表
        /// </summary>
        private List<string> valueLayerNames = new List<string>();
        /// <summary>
        /// 标识器图层名称列表
        /// </summary>
        private List<string> instrumenLayerNames = new List<string>();
        /// <summary>
        /// 管件图层名称列表
        /// </summary>
        private List<string> pipefittingLayerNames = new List<string>();
        /// <summary>
        /// 道路图层名称
        /// </summary>
        private string roadLayerName = "";
        /// <summary>
        /// The layer-name lists above start empty and roadLayerName starts as an empty string, so
        /// code that fills them must run before they are used.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// 闪烁方式
        /// </summary>
        private string flashflag = "single";
        /// <summary>
        /// 是否绘制管线
        /// </summary>
        public bool m_AddPipeLine = false;
        /// <summary>
        /// 是否绘制管廊
        /// </summary>
        private bool m_isDrawTunnel = false;
        /// <summary>
        /// 是否绘制城投线路
        /// </summary>
        private bool m_isDrawCitySevenLine = false;
        /// <summary>
        /// 是否绘制区域
        /// </summary>
        private bool m_isDrawRedPology = false;
        /// <summary>
        /// 被选择的空间要素
        /// </summary>
        GSOFeature disFeature = new GSOFeature();
        GSOFeature featureDis = new GSOFeature();
        /// <summary>
        /// 关阀分析的阀门列表
        /// </summary>
        private ArrayList m_CloseValvesList = new ArrayList();
        /// <summary>
        /// 加压分析的阀门列表
        /// </summary>
        private ArrayList m_BoosterValvesList = new ArrayList();
        /// <summary>
        /// 飞行高度(方头箭头地面至线上距离)
        /// </summary>
        private double m_dFlyAboveLine = 1.0f;
        /// <summary>
        /// 沿线飞行速度
        /// </summary>
        private double m_dFlyAlongLineSpeed = 50.0;
        /// <summary>
        /// 沿线飞行拐弯速度
        /// </summary>
        private double m_dFlyAlongLineRotateSpeed = 50.0;
        /// <summary>
        /// 开挖深度值
        /// </summary>
        double m_dDigPitValue = 3.0f;
        /// <summary>
        /// 开挖宽度
        /// </summary>
        double m_dDigPitWidthAlongLine = 6.0f;
        /// <summary>
        /// 根据管道高度挖坑
        /// </summary>
        bool m_bDigPitByDepth = true;

        /// <summary>
        /// selectState starts at zero, and the backup Oracle connection stays null until some other
        /// method assigns it.
        /// </summary>
        private int selectState = 0;
        private OracleConnection connBackup = null;

        /// <summary>
        /// The list is a public, untyped ArrayList, so anything can be stored in it and readers
        /// must cast each element back to the type they expect.
        /// </summary>
        public ArrayList shresultLists = new ArrayList();
        /// <summary>
        /// optiValue starts at 50, and boolFeature stays null until a feature is assigned to it.
        /// </summary>
        private int optiValue = 50;
        GSOFeature boolFeature = null;
        #endregion

        //编辑,查询线宽度和点选
        private Dictionary<string, string> dictionaryNetLayerNameAndCaption = new Dictionary<string, string>();
        /// <summary>
        /// The feature ID field name defaults to the literal 编号, the attribute field name used when
        /// matching features by ID.
        /// </summary>
        private string featureIDFieldName = "编号";
        /// <summary>
        /// The field initializer reads Utility.filename once, when the form object is created; a
        /// later assignment to Utility.filename does not change this field, because only the string
        /// reference is copied.
        /// </summary>
        private string filename = Utility.filename;

        /// <summary>
        /// The list starts empty; nothing in the constructor fills it.
        /// </summary>
        private List<string> g1layername = new List<string>();

        /// <summary>
        /// The stored window position and size start at zero until some other method sets them.
        /// </summary>
        private int widthOld = 0;//系统窗体大小
        private int heightOld = 0;
        private int xOld = 0;
        private int yOld = 0;

        /// <summary>
        /// The row index starts at zero.
        /// </summary>
        private int rowIndex = 0;

        /// <summary>
        /// 统计流量的管线
        /// </summary>
        private Dictionary<string, double> pipeLineDis = new Dictionary<string, double>();
        /// <summary>
        /// 统计井盖数量的井
        /// </summary>
        private Dictionary<string, int> workWellLen = new Dictionary<string, int>();

        /// <summary>
        /// The booster-valve window stays null until it is created, so code that uses it must test
        /// for null first.
        /// </summary>
        private FrmBoosterValvers frmbooster = null;
        //存储属性名和省市名
        GSOFeatures feats_vertical = new GSOFeatures();
        //统计数量的dictionary
        private Dictionary<string, int> featCount = new Dictionary<string, int>();
        //计算长度的数ctionary
        private Dictionary<string, double> featLenth = new Dictionary<string, double>();
        //用作判定编号的IsReadOnly
        Dictionary<string, GSOPoint3d> m_FeaturesWithBianhao = new Dictionary<string, GSOPoint3d>();

        /// <summary>
        /// These feature collections are created empty along with the form and shared by every
        /// method that adds to them.
        /// </summary>
        GSOFeatures polygonJingJuAnalysises = new GSOFeatures();

        /// <summary>
        /// The sensor timer is public and null until some code creates it; the constructor does not
        /// start one.
        /// </summary>
        public System.Windows.Forms.Timer timerOfSensor = null;

        /// <summary>
        /// The four alarm thresholds are public and start at zero, so their values depend on
        /// whatever code assigns them later.
        /// </summary>
        public int alarmValueLiuLiang = 0;
        public int alarmValueYaLi = 0;
        public int alarmValueYeTi = 0;
        public int alarmValueZaoSheng = 0;
        /// <summary>
        /// Both city-line strings start empty.
        /// </summary>
        private string citySevenLineType = "";
        private string cityServerLineName = "";
        /// <summary>
        /// UDF is built in a field initializer, so Utility.udserviceurl is read during
        /// construction, before the constructor body and InitializeComponent run; the service URL
        /// must already be set by then.
        /// </summary>
        private UpDownFile UDF = new UpDownFile(Utility.udserviceurl);
        /// <summary>
        /// The default directory is a fixed desktop path given as a literal, not one derived from
        /// the current user.
        /// </summary>
        private string dir_Ok = "C:\\Users\\demo-user\\Desktop";
        //距离标注对象
        private bool distanceMarker=false;

        //与服务器链接的次数
        private int connectServerCount = 0;

        /// <summary>
        /// The line-structure list starts empty, and featureSelected stays null until a feature is
        /// chosen.
        /// </summary>
        private List<LineStruct> lineStruct = new List<LineStruct>();
        private GSOFeature featureSelected = null;

        /// <summary>
        /// The steps below run in a set order: designer controls first, then the globe, then the
        /// panel layout, then the balloons, and the menu trimming last.
        /// </summary>
        public MainFrm()
        {
            //必须添加窗体的初始化方法
            InitializeComponent();

            // The panelEx5 controls are handed to PipeSys before the globe control is fetched.
            PipeSys.Attach(panelEx5.Controls);

            //初始化GlobeControl控件
            globeControl1 = PipeSys.getGlobeCtrl();
            // The globe control is docked to fill whatever container it sits in.
            globeControl1.Dock = DockStyle.Fill;

            // The ribbon width is copied from the form width once, at construction time; a later
            // resize does not update it through this line.
            ribbonControl1.Width = this.Width;

            //将分割窗口的两边面板填充满父容器
            panelEx4.Controls.Add(splitContainer1);
            // Adding splitContainer1 to panelEx4 and docking it to fill makes both halves of the
            // split take the whole panel.
            splitContainer1.Dock = DockStyle.Fill;

            //UI恢复会初始状态，即仅显示地球窗口
            this.panelEx4.Controls.Add(this.expandableSplitter2);
            // The splitter is docked at the bottom and collapsed, so the table panel under it
            // starts hidden and only the globe view shows.
            expandableSplitter2.Dock = DockStyle.Bottom;
            expandableSplitter2.Expanded = false;
            this.panelEx4.Controls.Add(panelOfTable);
            // panelOfTable is also docked at the bottom of panelEx4, below the collapsed splitter.
            panelOfTable.Dock = DockStyle.Bottom;

            //左侧边栏需要显示
            this.sideBar1.Visible = true;
            // Of the side-bar panels, only sideBarPanelItem3 is shown at start; sideBarPanelItem4
            // is hidden further down.
            this.sideBarPanelItem3.Visible = true;

            this.controlContainerItem3.Visible = true;
            // The layer tree is placed in the container item and set to fill it, and its panel is
            // made the expanded one.
            this.controlContainerItem3.Control = this.layerTree;
            this.layerTree.Dock = DockStyle.Fill;
            this.sideBar1.ExpandedPanel = this.sideBarPanelItem3;
            // The side bar is refreshed and then the form, so the new layout is drawn right away.
            this.sideBar1.Refresh();
            this.Refresh();

            this.controlContainerItem5.Control = this.panel1;
            this.panel1.Dock = DockStyle.Fill;
            // The height is the primary screen's working area minus 120 pixels; for a working area
            // 1040 pixels high, panel1 becomes 920 pixels high. panel2 below gets the same value.
            this.panel1.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - 120;//屏幕工作区的高度
            // These panels are hidden at start and only become visible when other code shows them.
            this.sideBarPanelItem4.Visible = false;
            this.panel5.Visible = false;
            this.panelEx3.Visible = false;
            this.panelSpacingAnalysis.Visible = false;
            this.panel2.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - 120;

            //气泡默认只启用一个
            this.featureTooltip = new GSOBalloon(globeControl1.Handle);
            // Both balloons are created on globeControl1.Handle, so globeControl1 must already be
            // assigned from PipeSys above; reading Handle also makes the control create its window
            // handle if it has none yet.
            this.balloonEx = new GSOBalloonEx(globeControl1.Handle);
            //地球相关的初始化 2012-06-29
            Utility.SetBallons(this.featureTooltip, this.balloonEx);
            
            //2013-6-3
            PipeSys.Attach(panelEx1.Controls);
            // After the panelEx1 controls are attached, the balloons are passed to
            // Utility.SetBallons a second time, with the same two objects as the first call.
            Utility.SetBallons(this.featureTooltip, this.balloonEx);

            //2013-11-25
            this.MenuSet();
            // The right-click menu is trimmed last, after MenuSet, once every menu item exists
            // from InitializeComponent.
            this.RigthMenuSet();
        }

        //用操作人的权限来控制右面板的显示与否
        public void RigthMenuSet()
        {
            //权限控制右键菜单
            if (Utility.userRole.IndexOf("清除分析") < 0)
            {
                // Each check is a substring test on Utility.userRole; a result below zero means
                // the permission name does not occur anywhere in the role string, and the item is
                // then removed from the menu.
                this.toolRightMenu.Items.Remove(this.清除分析ToolStripMenuItem);
            }
            //区域分析
            if (Utility.userRole.IndexOf("区域分析") < 0)
            {
                // When a top item is removed, its sub-items stay inside it and are not checked,
                // because they can no longer be reached; the sub-item tests in each else branch
                // run only for top items that stay.
                this.toolRightMenu.Items.Remove(this.区域分析ToolStripMenuItem);
            }
            else
            {
                // Sub-items are tested one by one and independently, so any mix of them can
                // remain; a top item that stays with all its sub-items removed shows an empty
                // submenu.
                if (Utility.userRole.IndexOf("缓冲区分析") < 0)
                    this.区域分析ToolStripMenuItem.DropDownItems.Remove(this.缓冲区分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("附属物分析") < 0)
                    this.区域分析ToolStripMenuItem.DropDownItems.Remove(this.附属物分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("无源淹没分析") < 0)
                    this.区域分析ToolStripMenuItem.DropDownItems.Remove(this.无源淹没分析ToolStripMenuItem);
            }
            //视域分析
            if (Utility.userRole.IndexOf("视域分析") < 0)
            {
                // Same pattern for the viewshed group: the top item goes when 视域分析 is absent;
                // otherwise each of its three sub-items is tested on its own.
                this.toolRightMenu.Items.Remove(this.视域分析ToolStripMenuItem);
            }
            else
            {
                if (Utility.userRole.IndexOf("通视分析") < 0)
                    this.视域分析ToolStripMenuItem.DropDownItems.Remove(this.通视分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("可视域分析") < 0)
                    this.视域分析ToolStripMenuItem.DropDownItems.Remove(this.可视域分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("可视包络分析") < 0)
                    this.视域分析ToolStripMenuItem.DropDownItems.Remove(this.可视包络分析ToolStripMenuItem);
            }
            //开挖分析
            if (Utility.userRole.IndexOf("开挖分析") < 0)
            {
                // The dig-analysis group holds six sub-items; the tunnel create, hide and delete
                // entries are each controlled by their own permission name.
                this.toolRightMenu.Items.Remove(this.开挖分析ToolStripMenuItem);
            }
            else
            {
                if (Utility.userRole.IndexOf("多边形开挖") < 0)
                    this.开挖分析ToolStripMenuItem.DropDownItems.Remove(this.多边形开挖ToolStripMenuItem);
                if (Utility.userRole.IndexOf("挖方量分析") < 0)
                    this.开挖分析ToolStripMenuItem.DropDownItems.Remove(this.挖方量分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("沿线开挖") < 0)
                    this.开挖分析ToolStripMenuItem.DropDownItems.Remove(this.沿线开挖ToolStripMenuItem);
                if (Utility.userRole.IndexOf("创建隧道") < 0)
                    this.开挖分析ToolStripMenuItem.DropDownItems.Remove(this.创建隧道ToolStripMenuItem);
                if (Utility.userRole.IndexOf("隐藏隧道") < 0)
                    this.开挖分析ToolStripMenuItem.DropDownItems.Remove(this.隐藏隧道ToolStripMenuItem);
                if (Utility.userRole.IndexOf("删除隧道") < 0)
                    this.开挖分析ToolStripMenuItem.DropDownItems.Remove(this.删除隧道ToolStripMenuItem);
            }
            //拓扑分析
            if (Utility.userRole.IndexOf("拓扑分析") < 0)
            {
                // The topology group is handled the same way, with seven sub-items under 拓扑分析
                // tested separately.
                this.toolRightMenu.Items.Remove(this.拓扑分析ToolStripMenuItem);
            }
            else
            {
                if (Utility.userRole.IndexOf("创建拓扑") < 0)
                    this.拓扑分析ToolStripMenuItem.DropDownItems.Remove(this.创建拓扑ToolStripMenuItem);
                if (Utility.userRole.IndexOf("上游分析") < 0)
                    this.拓扑分析ToolStripMenuItem.DropDownItems.Remove(this.上游分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("下游分析") < 0)
                    this.拓扑分析ToolStripMenuItem.DropDownItems.Remove(this.下游分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("流向分析") < 0)
                    this.拓扑分析ToolStripMenuItem.DropDownItems.Remove(this.流向分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("关阀分析") < 0)
                    this.拓扑分析ToolStripMenuItem.DropDownItems.Remove(this.关阀分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("连通分析") < 0)
                    this.拓扑分析ToolStripMenuItem.DropDownItems.Remove(this.连通分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("爆管分析") < 0)
                    this.拓扑分析ToolStripMenuItem.DropDownItems.Remove(this.爆管分析ToolStripMenuItem);
            }
            //断面分析
            if (Utility.userRole.IndexOf("断面分析") < 0)
            {
                // The section-analysis group keeps or drops its four sub-items one by one.
                this.toolRightMenu.Items.Remove(this.断面分析ToolStripMenuItem);
            }
            else
            {
                if (Utility.userRole.IndexOf("横断面分析") < 0)
                    this.断面分析ToolStripMenuItem.DropDownItems.Remove(this.横断面分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("纵断面分析") < 0)
                    this.断面分析ToolStripMenuItem.DropDownItems.Remove(this.纵断面分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("道路断面分析") < 0)
                    this.断面分析ToolStripMenuItem.DropDownItems.Remove(this.道路断面分析ToolStripMenuItem);
                if (Utility.userRole.IndexOf("基线剖面分析") < 0)
                    this.断面分析ToolStripMenuItem.DropDownItems.Remove(this.基线剖面分析ToolStripMenuItem);
            }
            //2013-5-20 统计
            if (Utility.userRole.IndexOf("绘制区域统计") < 0)
            {
                // The drawn-area statistics group and the whole-area group below use separate
                // permission names with different prefixes, so a role can allow one set of
                // statistics and not the other.
                this.toolRightMenu.Items.Remove(this.绘制区域统计ToolStripMenuItem);
            }
            else
            {
                // The sub-item permission names carry the 绘制区域 prefix even where the menu item's
                // own name lacks it.
                if (Utility.userRole.IndexOf("绘制区域管线长度统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.管线长度统计ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("绘制区域阀门数量统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.阀门数量统计ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("绘制区域井盖数量统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.井盖数量统计ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("绘制区域管径分段统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.管径分段统计ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("绘制区域埋深分段统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.埋深分段统计ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("绘制区域管径分类统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.管径分类统计ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("绘制区域材质分类统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.材质分类统计ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("绘制区域附属物分类统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.附属物分类统计ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("绘制区域标识器分类统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.标识器分类统计ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("绘制区域标识器街道统计") < 0)
                    this.绘制区域统计ToolStripMenuItem.DropDownItems.Remove(this.标识器街道统计ToolStripMenuItem1);
            }
            //2013-5-20 统计
            if (Utility.userRole.IndexOf("全区域统计") < 0)
            {
                // The same ten statistics are checked again with the 全区域 prefix for the whole-area
                // menu.
                this.toolRightMenu.Items.Remove(this.全区域统计ToolStripMenuItem);
            }
            else
            {
                if (Utility.userRole.IndexOf("全区域管线长度统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.管线长度统计ToolStripMenuItem);
                if (Utility.userRole.IndexOf("全区域阀门数量统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.阀门数量统计ToolStripMenuItem);
                if (Utility.userRole.IndexOf("全区域井盖数量统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.井盖数量统计ToolStripMenuItem);
                if (Utility.userRole.IndexOf("全区域管径分段统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.管径分段统计ToolStripMenuItem);
                if (Utility.userRole.IndexOf("全区域埋深分段统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.埋深分段统计ToolStripMenuItem);
                if (Utility.userRole.IndexOf("全区域管径分类统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.管径分类统计ToolStripMenuItem);
                if (Utility.userRole.IndexOf("全区域材质分类统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.材质分类统计ToolStripMenuItem);
                if (Utility.userRole.IndexOf("全区域附属物分类统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.附属物分类统计ToolStripMenuItem);
                if (Utility.userRole.IndexOf("全区域标识器分类统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.标识器分类统计ToolStripMenuItem);
                if (Utility.userRole.IndexOf("全区域标识器街道统计") < 0)
                    this.全区域统计ToolStripMenuItem.DropDownItems.Remove(this.标识器街道统计ToolStripMenuItem);
            }
            //查询
            if (Utility.userRole.IndexOf("查询") < 0)
            {
                // Because the test is a substring match, a role string that contains 空间查询 also
                // contains 查询, so the query menu stays. For example, with a role of 查询,空间查询, 查询 is
                // found, 空间查询 is kept, and 编号查询 is removed along with the other absent query
                // items.
                this.toolRightMenu.Items.Remove(this.查询ToolStripMenuItem);
            }
            else
            {
                if (Utility.userRole.IndexOf("空间查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.空间查询ToolStripMenuItem);
                if (Utility.userRole.IndexOf("编号查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.编号查询ToolStripMenuItem);
                if (Utility.userRole.IndexOf("坐标查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.坐标查询ToolStripMenuItem);
                if (Utility.userRole.IndexOf("管径查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.管径查询ToolStripMenuItem);
                if (Utility.userRole.IndexOf("材质查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.材质查询ToolStripMenuItem);
                if (Utility.userRole.IndexOf("基本查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.基本查询ToolStripMenuItem);
                if (Utility.userRole.IndexOf("复合查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.复合查询ToolStripMenuItem);
                if (Utility.userRole.IndexOf("关联查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.关联查询ToolStripMenuItem);
                if (Utility.userRole.IndexOf("关键字查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.关键字查询ToolStripMenuItem);
                if (Utility.userRole.IndexOf("附属物查询") < 0)
                    this.查询ToolStripMenuItem.DropDownItems.Remove(this.附属物查询ToolStripMenuItem);
            }
            //标注
            if (Utility.userRole.IndexOf("标注") < 0)
            {
                // 标注 also occurs inside sub-item names such as 标高标注 and 标注管理, so a role holding
                // any of those keeps the labeling menu.
                this.toolRightMenu.Items.Remove(this.标注ToolStripMenuItem);
            }
            else
            {
                if (Utility.userRole.IndexOf("标高标注") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.标高标注ToolStripMenuItem);
                if (Utility.userRole.IndexOf("管径标注") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.管径标注ToolStripMenuItem);
                if (Utility.userRole.IndexOf("埋深标注") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.埋深标注ToolStripMenuItem);
                if (Utility.userRole.IndexOf("坐标标注") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.坐标标注ToolStripMenuItem);
                if (Utility.userRole.IndexOf("距离标注") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.距离标注ToolStripMenuItem);
                if (Utility.userRole.IndexOf("自定义标注") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.自定义标注ToolStripMenuItem);
                if (Utility.userRole.IndexOf("扯旗标注") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.扯旗标注ToolStripMenuItem);
                if (Utility.userRole.IndexOf("坡度标注") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.坡度标注ToolStripMenuItem);
                if (Utility.userRole.IndexOf("属性标注") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.属性标注ToolStripMenuItem);
                if (Utility.userRole.IndexOf("红线工具") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.红线工具ToolStripMenuItem);
                if (Utility.userRole.IndexOf("标注管理") < 0)
                    this.标注ToolStripMenuItem.DropDownItems.Remove(this.标注管理ToolStripMenuItem);
            }
            //飞行
            if (Utility.userRole.IndexOf("飞行") < 0)
            {
                // 飞行 likewise occurs inside its sub-item names, so the flight menu stays whenever
                // any of them is present in the role string.
                this.toolRightMenu.Items.Remove(this.飞行ToolStripMenuItem);
            }
            else
            {
                if (Utility.userRole.IndexOf("自定义飞行") < 0)
                    this.飞行ToolStripMenuItem.DropDownItems.Remove(this.自定义飞行ToolStripMenuItem);
                if (Utility.userRole.IndexOf("飞行到目标点") < 0)
                    this.飞行ToolStripMenuItem.DropDownItems.Remove(this.飞行到目标点ToolStripMenuItem);
                if (Utility.userRole.IndexOf("绕中心点飞行") < 0)
                    this.飞行ToolStripMenuItem.DropDownItems.Remove(this.绕中心点飞行ToolStripMenuItem);
                if (Utility.userRole.IndexOf("绕眼睛飞行") < 0)
                    this.飞行ToolStripMenuItem.DropDownItems.Remove(this.绕眼睛飞行ToolStripMenuItem);
            }
            //编辑
            if (Utility.userRole.IndexOf("模型编辑") < 0)
            {
                // The editing group is tied to the permission name 模型编辑, which differs from the
                // label in the menu item's field name.
                this.toolRightMenu.Items.Remove(this.编辑ToolStripMenuItem);
            }
            else
            {
                if (Utility.userRole.IndexOf("平移对象") < 0)
                    this.编辑ToolStripMenuItem.DropDownItems.Remove(this.平移对象ToolStripMenuItem);
                if (Utility.userRole.IndexOf("升降对象") < 0)
                    this.编辑ToolStripMenuItem.DropDownItems.Remove(this.升降对象ToolStripMenuItem);
                if (Utility.userRole.IndexOf("旋转对象") < 0)
                    this.编辑ToolStripMenuItem.DropDownItems.Remove(this.旋转对象ToolStripMenuItem);
                if (Utility.userRole.IndexOf("连接管段") < 0)
                    this.编辑ToolStripMenuItem.DropDownItems.Remove(this.连接管段ToolStripMenuItem);
                if (Utility.userRole.IndexOf("导出文件") < 0)
                    this.编辑ToolStripMenuItem.DropDownItems.Remove(this.导出文件ToolStripMenuItem);
                if (Utility.userRole.IndexOf("前进") < 0)
                    this.编辑ToolStripMenuItem.DropDownItems.Remove(this.前进ToolStripMenuItem);
                if (Utility.userRole.IndexOf("后退") < 0)
                    this.编辑ToolStripMenuItem.DropDownItems.Remove(this.删除模型ToolStripMenuItem);
            }
            //量算
            if (Utility.userRole.IndexOf("量算") < 0)
            {
                // Measurement is the last group; 量算 also occurs inside 高度量算, so that permission
                // alone keeps the measurement menu.
                this.toolRightMenu.Items.Remove(this.量算ToolStripMenuItem);
            }
            else
            {
                // The measurement sub-items use the fields ending in 1, and each is removed only
                // when its own name is missing from the role string.
                if (Utility.userRole.IndexOf("水平距离") < 0)
                    this.量算ToolStripMenuItem.DropDownItems.Remove(this.水平距离ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("垂直距离") < 0)
                    this.量算ToolStripMenuItem.DropDownItems.Remove(this.垂直距离ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("空间距离") < 0)
                    this.量算ToolStripMenuItem.DropDownItems.Remove(this.空间距离ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("地表距离") < 0)
                    this.量算ToolStripMenuItem.DropDownItems.Remove(this.地表距离ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("高度量算") < 0)
                    this.量算ToolStripMenuItem.DropDownItems.Remove(this.高度量算ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("水平面积") < 0)
                    this.量算ToolStripMenuItem.DropDownItems.Remove(this.水平面积ToolStripMenuItem1);
                if (Utility.userRole.IndexOf("地表面积") < 0)
                    this.量算ToolStripMenuItem.DropDownItems.Remove(this.地表面积ToolStripMenuItem1);
            }
        }
    }
}
