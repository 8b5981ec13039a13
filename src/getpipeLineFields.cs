using System.Collections.Generic;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// The attribute fields shown in a feature's balloon when Config.xml names none for its layer.
    /// </summary>
    public static class getpipeLineFields
    {
        /// <summary>The field names of the dataset of the layer with this caption, comma-separated; null when there is no such layer.</summary>
        public static string getFieldsForBallon(string layerCaption, GSOGlobeControl globeControl)
        {
            GSOLayer layer = globeControl.Globe.Layers.GetLayerByCaption(layerCaption);
            GSOFeatureDataset dataset = layer == null ? null : layer.Dataset as GSOFeatureDataset;
            if (dataset == null)
            {
                return null;
            }
            dataset.Open();
            List<string> names = new List<string>();
            for (int i = 0; i < dataset.FieldCount; i++)
            {
                names.Add(dataset.GetFieldDefn(i).Name);
            }
            return string.Join(",", names);
        }
    }
}
