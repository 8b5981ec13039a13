//------------------------------------------------------------------------------
// Strongly typed access to Resources.resx. Every image is the blank placeholder (the original art is missing).
//------------------------------------------------------------------------------

namespace Zallavo.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Zallavo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap BlueBackstageBgImage { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BlueBackstageBgImage"); } }
        internal static global::System.Drawing.Bitmap _24X24__2__02 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24X24__2__02"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_01 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_01"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_01_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_01_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_02_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_02_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_03 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_03"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_03_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_03_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_041 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_041"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_04_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_04_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_04_hover1 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_04_hover1"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_05_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_05_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_05_hover1 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_05_hover1"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_06_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_06_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_07_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_07_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_08 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_08"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_08_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_08_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_09_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_09_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_101 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_101"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_10_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_10_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_10_hover1 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_10_hover1"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_11_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_11_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon_13_hover { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon_13_hover"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__01 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__01"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__02 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__02"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__03 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__03"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__04 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__04"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__05 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__05"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__06 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__06"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__07 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__07"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__08 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__08"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__09 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__09"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__10 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__10"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__100 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__100"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__101 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__101"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__102 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__102"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__103 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__103"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__104 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__104"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__105 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__105"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__106 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__106"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__107 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__107"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__108 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__108"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__109 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__109"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__11 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__11"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__110 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__110"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__111 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__111"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__112 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__112"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__113 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__113"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__1141 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__1141"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__115 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__115"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__116 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__116"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__118 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__118"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__12 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__12"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__13 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__13"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__14 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__14"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__15 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__15"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__16"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__17 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__17"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__18 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__18"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__19 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__19"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__20 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__20"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__21 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__21"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__22 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__22"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__23 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__23"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__24 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__24"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__25 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__25"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__26 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__26"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__29 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__29"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__33 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__33"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__37 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__37"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__43 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__43"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__44 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__44"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__46 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__46"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__55 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__55"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__56 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__56"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__57 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__57"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__58 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__58"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__59 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__59"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__60 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__60"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__61 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__61"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__67 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__67"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__69 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__69"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__70 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__70"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__71 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__71"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__72 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__72"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__73 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__73"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__74 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__74"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__76 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__76"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__78 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__78"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__79 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__79"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__80 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__80"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__81 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__81"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__82 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__82"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__83 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__83"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__84 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__84"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__85 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__85"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__86 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__86"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__87 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__87"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__88 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__88"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__90 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__90"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__92 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__92"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__93 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__93"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__94 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__94"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__96 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__96"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__97 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__97"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__98 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__98"); } }
        internal static global::System.Drawing.Bitmap _24x24icon__2__99 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_24x24icon__2__99"); } }
        internal static global::System.Drawing.Bitmap btnlegendSet_Image_副本 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btnlegendSet_Image_副本"); } }
        internal static global::System.Drawing.Bitmap liuxiang { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("liuxiang"); } }
        internal static global::System.Drawing.Bitmap sharevisible_副本 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sharevisible_副本"); } }
        internal static global::System.Drawing.Bitmap title { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("title"); } }
        internal static global::System.Drawing.Bitmap yh2_副本 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("yh2_副本"); } }
        internal static global::System.Drawing.Bitmap 垂直净距分析 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("垂直净距分析"); } }
        internal static global::System.Drawing.Bitmap 水平净距分析 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("水平净距分析"); } }
    }
}
