/*
 * Saves each layer in the chosen directory under its caption plus .lgd, and counts only the saves
 * that report success.
 */
using System.Collections.Generic;
using System.IO;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 导出矢量：把勾选的图层各存为导出目录下的一个矢量数据文件（图层名.lgd）。
    /// </summary>
    public class FrmExportVector : FrmExportLayers
    {
        public FrmExportVector(GSOGlobeControl globeControl, List<string> layerNames)
            : base(globeControl, layerNames, "导出矢量", null)
        {
        }

        protected override string Export(List<GSOLayer> layers, string path)
        {
            int count = 0;
            foreach (GSOLayer layer in layers)
            {
                // For example, three layers with one failed save produce the message with a count
                // of 2.
                if (layer.SaveAs(Path.Combine(path, layer.Caption + ".lgd")))
                {
                    count++;
                }
            }
            return "导出完成，共导出" + count + "个图层！";
        }
    }
}
