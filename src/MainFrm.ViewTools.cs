/*
 * Builds the main form's layer tree, the feature info bubble, the camera-mode buttons, the
 * full-screen toggle and the print capture, all on top of the globe control. loadTreeView reads
 * the layer configuration XML and adds each dataset to the globe through AddLayers. As it goes, it
 * fills the layer classification lists and tags each layer node as "type|caption".
 * GetDestLayerFeatureAddTreeNode and TreeNodeFeatureLayer later split that tag to find layers
 * again by caption. GetBubbleInfo turns a feature's configured fields into an HTML table with two
 * field pairs per row, and FullScreen switches between two layouts using m_bFullScreen and the
 * bounds it saves on entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Zallavo
{
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Returns an HTML table for the feature: a header row with the pipeline caption and the
        /// featureIDFieldName value, then one row per pair of configured fields. A null feature
        /// yields an empty string, and a null field list yields a table with only the header row.
        /// </summary>
        private string GetBubbleInfo(GeoScene.Data.GSOFeature feature)
        {
            if (feature == null)
            {
                return "";
            }
            string info = "";
            info = "<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"width:100%;background:#FFFFFF none repeat scroll 0 0;border-collapse:collapse;font-family:\"Lucida Sans Unicode\",\"Lucida Grande\",Sans-Serif;font-size:10px;text-align:center;\" >";
            string caption = "";
            // The caption comes from the first entry in Utility.listPipelineType whose trimmed
            // code equals the trimmed "编码" value. With no such field, no value or no match, the
            // caption stays empty and the header shows only the ID value.
            if (feature.GetFieldDefn("编码") != null)
            {
                string strCode = feature.GetFieldAsString("编码");
                if (strCode != null)
                {
                    if (Utility.listPipelineType != null)
                    {
                        for (int j = 0; j < Utility.listPipelineType.Count; j++)
                        {
                            Zallavo.PipelineType pipe = Utility.listPipelineType[j];
                            if (pipe != null && pipe.code.Trim() == strCode.Trim())
                            {
                                caption = pipe.type + "   " + pipe.name;
                                // When type and name are equal only one is shown, e.g. type "X"
                                // and name "Y" give "X   Y", but "X" and "X" give just "X".
                                if (pipe.type == pipe.name)
                                {
                                    caption = pipe.type;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            // Runs just before the header row reads featureIDFieldName, so anything it sets for
            // this feature is already in place there.
            isFeatureContainsBianhao(feature);
            info += "<tr><th colspan=4 style=\"font-size:medium; text-align:center;border-bottom:1px solid #6678B1;color:#003399;font-weight:normal;padding:10px 8px;\">" + caption + "   " + feature.GetFieldAsString(featureIDFieldName) + "</th></tr>";
            int iFieldCount = feature.GetFieldCount();
            string layname = feature.Dataset.Name;
            string strFields = "";
            // The field list is looked up first by the dataset's Name in Utility.Query_Fields.
            // Otherwise the dataset's Caption is passed to getFieldsForBallon, and layname holds
            // the caption from then on.
            if (Utility.Query_Fields.ContainsKey(layname))
            {
                strFields = Utility.Query_Fields[layname].ToString().Trim();
            }
            else
            {
                layname = feature.Dataset.Caption;
                strFields = getpipeLineFields.getFieldsForBallon(layname, globeControl1);
            }

            string[] fieldArry;
            if (strFields != null)
            {
                // Empty entries are dropped, so "A,,B," gives two fields. iFieldCount becomes the
                // list length rather than the feature's field count, and it bounds every index
                // check below.
                fieldArry = strFields.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                iFieldCount = fieldArry.Length;
                // Each pass fills one table row with two slots: the field at fieldIndex and the
                // one after it. The inner fieldIndex++ plus the loop's own increment moves two
                // places, e.g. the list A,B,C gives the rows A|B and C|blank.
                for (int fieldIndex = 0; fieldIndex < fieldArry.Length; fieldIndex++)
                {
                    string currentField;
                    GeoScene.Data.GSOFieldDefn field;
                    string key1, value1;
                    currentField = fieldArry[fieldIndex].Trim();
                    // A listed name that the feature does not have leaves key1 and value1 empty
                    // but still uses up its slot, so the row shows blank cells in that position.
                    field = feature.GetFieldDefn(currentField);
                    key1 = "";
                    value1 = "";
                    if (field != null)
                    {
                        // None of the five listed names is ever displayed: each one advances
                        // fieldIndex to the next list entry. If the skipped name was last in the
                        // list, fieldIndex reaches iFieldCount and the check after the loop leaves
                        // the slot blank.
                        while (field != null)
                        {
                            if (field.Name == "图片编码" || field.Name == "对象编号" || field.Name == "对象类型" || field.Name == "对象名称" || field.Name == "模型路径")
                            {
                                if (++fieldIndex >= iFieldCount) break;
                                currentField = fieldArry[fieldIndex].Trim();
                                field = feature.GetFieldDefn(currentField);
                                continue;
                            }
                            else if (fieldIndex >= iFieldCount)
                            {
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                        // The label shown is field.Name, and the value is formatted according to
                        // the field's type.
                        if (field != null && fieldIndex < iFieldCount)
                        {
                            key1 = field.Name;
                            switch (field.Type)
                            {
                                case GeoScene.Data.EnumFieldType.SLTString:
                                    value1 = feature.GetFieldAsString(key1);
                                    break;
                                case GeoScene.Data.EnumFieldType.SLTDateTime:
                                    DateTime dateValue = Convert.ToDateTime(feature.GetFieldAsDataTime(key1));
                                    // A year of 1 or less, as DateTime.MinValue has, is shown as
                                    // an empty cell instead of a date.
                                    if (dateValue.Year <= 1)
                                    {
                                        value1 = "";
                                    }
                                    else
                                    {
                                        value1 = dateValue.ToShortDateString();
                                    }

                                    break;
                                case GeoScene.Data.EnumFieldType.SLTDouble:
                                    double geoDouble = feature.GetFieldAsDouble(key1);
                                    // Doubles always show two decimals, e.g. 3.14159 gives "3.14"
                                    // and 2 gives "2.00".
                                    value1 = geoDouble.ToString("0.00");
                                    break;
                                default:
                                    // Other types use the value's ToString. A null value leaves
                                    // the cell empty, so ToString is never called on it.
                                    if (!feature.IsFieldValueNull(key1))
                                    {
                                        value1 = feature.GetValue(key1).ToString();
                                    }
                                    break;
                            }
                        }
                    }
                    string key2_next;
                    string value2_next;
                    key2_next = "";
                    value2_next = "";
                    // The second slot is filled only when another list entry follows. The last
                    // field of an odd-length list gets a blank pair beside it.
                    if (fieldIndex + 1 < iFieldCount)
                    {
                        GeoScene.Data.GSOFieldDefn field2 = feature.GetFieldDefn(fieldArry[fieldIndex + 1].Trim());
                        if (field2 != null)
                        {
                            // Skips the same five names as the first slot. Running past the end of
                            // the list sets field2 to null, which leaves the second slot blank.
                            while (field2 != null)
                            {
                                if (field2.Name == "图片编码" || field2.Name == "对象编号" || field2.Name == "对象类型" || field2.Name == "对象名称" || field2.Name == "模型路径")
                                {
                                    fieldIndex++;
                                    field2 = fieldIndex + 1 < iFieldCount ? feature.GetFieldDefn(fieldArry[fieldIndex + 1].Trim()) : null;
                                    continue;
                                }
                                else if (fieldIndex + 1 >= iFieldCount)
                                {
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            if (field2 != null && fieldIndex + 1 < iFieldCount)
                            {
                                key2_next = field2.Name;
                                switch (field2.Type)
                                {
                                    case GeoScene.Data.EnumFieldType.SLTString:
                                        value2_next = feature.GetFieldAsString(key2_next);
                                        break;
                                    case GeoScene.Data.EnumFieldType.SLTDateTime:
                                        DateTime dateValue = Convert.ToDateTime(feature.GetFieldAsDataTime(key2_next));
                                        if (dateValue.Year <= 1)
                                        {
                                            value2_next = "";
                                        }
                                        else
                                        {
                                            value2_next = dateValue.ToShortDateString();
                                        }

                                        break;
                                    case GeoScene.Data.EnumFieldType.SLTDouble:
                                        double geoDouble = feature.GetFieldAsDouble(key2_next);
                                        value2_next = geoDouble.ToString("0.00");
                                        break;
                                    default:
                                        if (!feature.IsFieldValueNull(key2_next))
                                        {
                                            value2_next = feature.GetValue(key2_next).ToString();
                                        }
                                        break;
                                }
                            }
                        }
                        // Uses up the second slot's entry whether or not the feature has that
                        // field, so the for loop's increment lands on the next unread entry.
                        fieldIndex++;
                    }
                    // The suffix is added only to the displayed labels, after every value has been
                    // read, so it never reaches a field lookup. An empty key matches none of the
                    // substrings.
                    if (key1.Contains("高程") || key1.Contains("井深") || key1.Contains("深度") || key1.Contains("高度") || key1.Contains("埋深") || key1.Contains("沟道宽") || key1.Contains("沟道高"))
                    {
                        key1 = key1 + "_米";
                    }
                    if (key2_next.Contains("高程") || key2_next.Contains("井深") || key2_next.Contains("深度") || key2_next.Contains("高度") || key2_next.Contains("埋深") || key2_next.Contains("沟道宽") || key2_next.Contains("沟道高"))
                    {
                        key2_next = key2_next + "_米";
                    }
                    // Each row has four cells of width 100: label, value, label, value. The label
                    // cells have a tinted background.
                    info += "<tr><td width=100 style=\"font-size:10pt;border:1px solid #CCCCCC;color:#666699;padding:2px 2px; background-color:#E7F3FB\"><center>" + key1 + "</center></td><td width=100 style=\"font-size:10pt;border:1px solid #CCCCCC;color:#666699;padding:2px 2px;\"><center>" + value1 + "</center></td><td width=100 style=\"font-size:10pt;border:1px solid #CCCCCC;color:#666699;padding:2px 2px;background-color:#E7F3FB\"><center>" + key2_next + "</center></td><td width=100 style=\"font-size:10pt;border:1px solid #CCCCCC;color:#666699;padding:2px 2px;\"><center>" + value2_next + "</center></td></tr>";
                }
            }

            info += "</table>";
            return info;
        }

        //增加图层树节点
        private void loadTreeView(TreeView tv)
        {
            // Builds the layer tree from the XML at filename. As it goes, it adds each listed
            // dataset to the globe and records layer names in the classification lists. An
            // exception at any point, such as a missing label, layer or type attribute, ends the
            // load; the nodes and layers already added are kept.
            try
            {
                XmlDocument xmlDc = new XmlDocument();
                // With no resolver set, the loader does not fetch external DTDs or entities that
                // the file references.
                xmlDc.XmlResolver = null;
                xmlDc.Load(filename);

                // Every element under each /Params/layers node becomes a top-level tree node named
                // by its label attribute. An element without children becomes an empty top-level
                // node.
                XmlNodeList layers = xmlDc.SelectNodes("/Params/layers");

                tv.ShowLines = false;
                tv.CheckBoxes = true;

                foreach (XmlNode node in layers)
                {
                    foreach (XmlNode subnode in node)
                    {
                        TreeNode tnode = new TreeNode();
                        string Label = subnode.Attributes["label"].Value;

                        tnode.Text = Label;
                        // A top-level node with children is added to the tree before its children
                        // are read, so it stays in the tree even if a later child throws.
                        if (subnode.HasChildNodes)
                        {
                            tv.Nodes.Add(tnode);

                            foreach (XmlNode childnode in subnode)
                            {
                                // Only layerchild and layertype elements are read; a child element
                                // with any other name is ignored.
                                if (childnode.Name == "layerchild")
                                {
                                    TreeNode tchild = new TreeNode();

                                    string type = childnode.Attributes["type"].Value;
                                    string layer = childnode.Attributes["layer"].Value;
                                    string label = childnode.Attributes["label"].Value;
                                    // A locaserver entry gets a checked tree node and an entry
                                    // mapping its layer name to its label, but AddLayers is not
                                    // called for it, so no globe layer is added here.
                                    if (type == "locaserver")
                                    {
                                        // The presence of an isRoad attribute, whatever its value,
                                        // makes this label the road layer whose opacity follows
                                        // the ground transparency slider.
                                        if (childnode.Attributes["isRoad"] != null)
                                        {
                                            roadLayerName = label;
                                        }

                                        dictionaryNetLayerNameAndCaption.Add(layer, label);

                                        tchild.Text = label;
                                        // GetDestLayerFeatureAddTreeNode and TreeNodeFeatureLayer
                                        // split this "type|label" tag on '|' to get the layer
                                        // caption back.
                                        tchild.Tag = type + "|" + label;

                                        tchild.Checked = true;
                                        tnode.Nodes.Add(tchild);
                                    }
                                    else
                                    {
                                        // Only the presence of each flag attribute counts, not its
                                        // value, and one label can land in several lists. Here
                                        // fitting layers are flagged by isCharacter, while entries
                                        // under layertype use isPipeFitting.
                                        if (childnode.Attributes["isPipeLine"] != null)
                                        {
                                            m_PipelineLayerNames.Add(label);
                                        }
                                        if (childnode.Attributes["isWorkWell"] != null)
                                        {
                                            workwellLayerNames.Add(label);
                                        }
                                        if (childnode.Attributes["isValve"] != null)
                                        {
                                            valueLayerNames.Add(label);
                                        }
                                        if (childnode.Attributes["isAccess"] != null)
                                        {
                                            instrumenLayerNames.Add(label);
                                        }
                                        if (childnode.Attributes["isCharacter"] != null)
                                        {
                                            pipefittingLayerNames.Add(label);
                                        }
                                        // The node's check state mirrors the visibility of the
                                        // layer just added; it is false when AddLayers failed.
                                        bool visible = AddLayers(layer, label);
                                        tchild.Text = label;
                                        tchild.Tag = type + "|" + label;
                                        tchild.Checked = visible;
                                        // A label containing "特征管点" always starts unchecked,
                                        // whatever the layer's visibility, and setLayerVisible is
                                        // given the dataset name, not the label.
                                        if (label.Contains("特征管点"))
                                        {
                                            tchild.Checked = false;
                                            setLayerVisible(layer);
                                        }
                                        tnode.Nodes.Add(tchild);

                                        // g1layername receives the dataset name, not the caption,
                                        // for every layer that is not a locaserver entry.
                                        g1layername.Add(layer);
                                    }
                                }
                                else if (childnode.Name == "layertype")
                                {
                                    // A layertype group node is tagged with its bare label, with
                                    // no '|'. GetDestLayerFeatureAddTreeNode uses that to tell a
                                    // group from a layer and searches the group's children
                                    // instead. Group nodes always start checked.
                                    TreeNode tchild = new TreeNode();
                                    Label = childnode.Attributes["label"].Value;

                                    tchild.Text = Label;
                                    tchild.Tag = Label;

                                    tchild.Checked = true;
                                    tnode.Nodes.Add(tchild);
                                    if (childnode.HasChildNodes)
                                    {
                                        foreach (XmlNode item in childnode)
                                        {
                                            // An item without children is itself a layer, two
                                            // levels below the top node. An item with children is
                                            // a further group, and its children are layers three
                                            // levels down, each handled like a layerchild layer.
                                            if (item.HasChildNodes)
                                            {
                                                TreeNode tchild1 = new TreeNode();
                                                Label = item.Attributes["label"].Value;
                                                tchild1.Text = Label;
                                                tchild1.Tag = Label;
                                                tchild1.Checked = true;
                                                tchild.Nodes.Add(tchild1);
                                                foreach (XmlNode tag in item)
                                                {
                                                    TreeNode tchild2 = new TreeNode();
                                                    string layer = tag.Attributes["layer"].Value;
                                                    string label = tag.Attributes["label"].Value;
                                                    string type = tag.Attributes["type"].Value;
                                                    if (tag.Attributes["isPipeLine"] != null)
                                                    {
                                                        m_PipelineLayerNames.Add(label);
                                                    }
                                                    if (tag.Attributes["isWorkWell"] != null)
                                                    {
                                                        workwellLayerNames.Add(label);
                                                    }
                                                    if (tag.Attributes["isValve"] != null)
                                                    {
                                                        valueLayerNames.Add(label);
                                                    }
                                                    if (tag.Attributes["isAccess"] != null)
                                                    {
                                                        instrumenLayerNames.Add(label);
                                                    }
                                                    if (tag.Attributes["isPipeFitting"] != null)
                                                    {
                                                        pipefittingLayerNames.Add(label);
                                                    }
                                                    bool visible = AddLayers(layer, label);
                                                    tchild2.Text = label;
                                                    tchild2.Tag = type + "|" + label;
                                                    tchild2.Checked = visible;
                                                    if (label.Contains("特征管点"))
                                                    {
                                                        tchild2.Checked = false;
                                                        setLayerVisible(layer);
                                                    }
                                                    tchild1.Nodes.Add(tchild2);
                                                    g1layername.Add(layer);
                                                }
                                            }
                                            else
                                            {
                                                TreeNode tchild1 = new TreeNode();
                                                string layer = item.Attributes["layer"].Value;
                                                string label = item.Attributes["label"].Value;
                                                string type = item.Attributes["type"].Value;
                                                if (item.Attributes["isPipeLine"] != null)
                                                {
                                                    m_PipelineLayerNames.Add(label);
                                                }
                                                if (item.Attributes["isWorkWell"] != null)
                                                {
                                                    workwellLayerNames.Add(label);
                                                }
                                                if (item.Attributes["isValve"] != null)
                                                {
                                                    valueLayerNames.Add(label);
                                                }
                                                if (item.Attributes["isAccess"] != null)
                                                {
                                                    instrumenLayerNames.Add(label);
                                                }
                                                if (item.Attributes["isPipeFitting"] != null)
                                                {
                                                    pipefittingLayerNames.Add(label);
                                                }
                                                bool visible = AddLayers(layer, label);
                                                tchild1.Text = label;
                                                tchild1.Tag = type + "|" + label;
                                                tchild1.Checked = visible;
                                                if (label.Contains("特征管点"))
                                                {
                                                    tchild1.Checked = false;
                                                    setLayerVisible(layer);
                                                }
                                                tchild.Nodes.Add(tchild1);
                                                g1layername.Add(layer);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            tv.Nodes.Add(tnode);
                        }
                    }
                }
                #region 得到大类的图层名
                // A top-level node becomes checked when any of its direct children is checked.
                // This pass never unchecks a node, and deeper nodes keep the state set above.
                foreach (TreeNode typenode in tv.Nodes)
                {
                    if (typenode.Nodes.Count > 0)
                    {
                        foreach (TreeNode lin in typenode.Nodes)
                        {
                            if (lin.Checked == true)
                                typenode.Checked = true;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Returns the globe layer for the node GetDestLayerFeatureAddTreeNode finds, looked up by
        /// the caption after '|' in that node's tag. Returns null when the globe has no layer with
        /// that caption.
        /// </summary>
        private GeoScene.Globe.GSOLayer TreeNodeFeatureLayer()
        {
            TreeNode node = GetDestLayerFeatureAddTreeNode();
            GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(node.Tag.ToString().Split('|')[1]);
            if (layer != null)
            {
                return layer;
            }
            return null;
        }

        /// <summary>
        /// Walks the tree in order, up to three levels below the top nodes, and returns the first
        /// layer node whose globe layer reports IsDestLayerFeatureAdd, or null when none does. A
        /// tag containing '|' marks a layer node, and the caption is the text after the first '|';
        /// any other node is treated as a group and its children are searched.
        /// </summary>
        private TreeNode GetDestLayerFeatureAddTreeNode()
        {
            for (int i = 0; i < layerTree.Nodes.Count; i++)
            {
                TreeNode typeNode = layerTree.Nodes[i];
                for (int j = 0; j < typeNode.Nodes.Count; j++)
                {

                    TreeNode subNode = typeNode.Nodes[j];
                    if (subNode != null && subNode.Tag.ToString().Split('|').Length > 1)
                    {
                        GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(subNode.Tag.ToString().Split('|')[1]);
                        // A node whose caption has no globe layer is skipped, and the search goes
                        // on with its siblings.
                        if (layer == null)
                        {
                            continue;
                        }
                        if (subNode.Tag != null && layer.IsDestLayerFeatureAdd())
                        {
                            return subNode;
                        }
                    }
                    else
                    {
                        for (int k = 0; k < subNode.Nodes.Count; k++)
                        {
                            TreeNode childNode = subNode.Nodes[k];
                            if (childNode != null && childNode.Tag.ToString().Split('|').Length > 1)
                            {
                                GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(childNode.Tag.ToString().Split('|')[1]);
                                if (layer == null)
                                {
                                    continue;
                                }
                                if (childNode.Tag != null && layer.IsDestLayerFeatureAdd())
                                {
                                    return childNode;
                                }
                            }
                            else
                            {
                                // At the deepest level only layer nodes are tested; a group found
                                // there is not searched further.
                                for (int l = 0; l < childNode.Nodes.Count; l++)
                                {
                                    TreeNode thirNode = childNode.Nodes[l];
                                    if (thirNode != null && thirNode.Tag.ToString().Split('|').Length > 1)
                                    {
                                        GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(thirNode.Tag.ToString().Split('|')[1]);
                                        if (layer == null)
                                        {
                                            continue;
                                        }
                                        if (thirNode.Tag != null && layer.IsDestLayerFeatureAdd())
                                        {
                                            return thirNode;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the named dataset from Utility.dataSource to the globe, gives the dataset and the
        /// new layer the same caption, and returns the layer's Visible value. Any exception, such
        /// as a name the data source lacks, returns false, so the tree node starts unchecked.
        /// </summary>
        private bool AddLayers(string layerName, string layerCaption)
        {
            try
            {
                GeoScene.Engine.GSODataset datasetLayer = Zallavo.Utility.dataSource.GetDatasetByName(layerName);
                datasetLayer.Caption = layerCaption;
                GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.Add(datasetLayer);
                layer.Caption = layerCaption;
                layer.MaxVisibleAltitude = -1;
                layer.ObjectMinVisiblePixelSize = -1;
                return layer.Visible;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        private void buttonItem86_Click(object sender, EventArgs e)
        {
            globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.None;
        }

        /// <summary>
        /// buttonItem87, buttonItem88 and buttonItem27 act as one radio group for plan,
        /// first-person and oblique camera modes. Clicking the button that is already checked does
        /// nothing.
        /// </summary>
        private void buttonItem87_Click(object sender, EventArgs e)
        {
            if (!buttonItem87.Checked)
            {
                buttonItem87.Checked = true;
                buttonItem88.Checked = false;
                buttonItem27.Checked = false;
                globeControl1.Globe.CameraMode = GeoScene.Data.EnumCameraMode.PlanView;
                // The new state copies the position, altitude mode, distance and heading of the
                // current camera, so only the tilt changes when the globe jumps to it.
                GeoScene.Globe.GSOCameraState state = new GeoScene.Globe.GSOCameraState();
                state.AltitudeMode = globeControl1.Globe.CameraState.AltitudeMode;
                state.Altitude = globeControl1.Globe.CameraState.Altitude;
                state.Distance = globeControl1.Globe.CameraState.Distance;
                state.Heading = globeControl1.Globe.CameraState.Heading;
                state.Latitude = globeControl1.Globe.CameraState.Latitude;
                state.Longitude = globeControl1.Globe.CameraState.Longitude;
                if (globeControl1.Globe.CameraState.Tilt < 95 && globeControl1.Globe.CameraState.Tilt > 85)
                {
                    state.Tilt = 85;
                }
                else
                {
                    // A tilt below the ground is mirrored about 90 degrees to flip the view, e.g.
                    // 120 becomes 60; one above it is kept. Near 90 the mirror would hardly move
                    // the camera (92 becomes 88), so that band is pinned to 85 instead.
                    state.Tilt = Math.Min(globeControl1.Globe.CameraState.Tilt, 180 - globeControl1.Globe.CameraState.Tilt);
                }
                globeControl1.Globe.JumpToCameraState(state);
            }
        }

        private void buttonItem88_Click(object sender, EventArgs e)
        {
            if (!buttonItem88.Checked)
            {
                buttonItem87.Checked = false;
                buttonItem27.Checked = false;
                buttonItem88.Checked = true;
                // Only plan or oblique view is switched to first-person. From any other mode the
                // button is still checked, but the camera mode and state stay as they are; the
                // globe is refreshed in either case.
                switch (globeControl1.Globe.CameraMode)
                {
                    case GeoScene.Data.EnumCameraMode.PlanView:
                    case GeoScene.Data.EnumCameraMode.ObliqueView:
                        globeControl1.Globe.CameraMode = GeoScene.Data.EnumCameraMode.FPSView;
                        GeoScene.Globe.GSOCameraState state = new GeoScene.Globe.GSOCameraState();
                        state.AltitudeMode = globeControl1.Globe.CameraState.AltitudeMode;
                        state.Altitude = globeControl1.Globe.CameraState.Altitude;
                        state.Distance = globeControl1.Globe.CameraState.Distance;
                        state.Heading = globeControl1.Globe.CameraState.Heading;
                        state.Latitude = globeControl1.Globe.CameraState.Latitude;
                        state.Longitude = globeControl1.Globe.CameraState.Longitude;
                        // Same mirror as the plan-view button the other way, e.g. 60 becomes
                        // 120 and 120 is kept. Inside the 85–95 band the tilt is pinned to 95,
                        // the other side of 90 from the plan-view button's 85.
                        if (globeControl1.Globe.CameraState.Tilt < 95 && globeControl1.Globe.CameraState.Tilt > 85)
                        {
                            state.Tilt = 95;
                        }
                        else
                        {
                            state.Tilt = Math.Max(globeControl1.Globe.CameraState.Tilt, 180 - globeControl1.Globe.CameraState.Tilt);
                        }
                        globeControl1.Globe.JumpToCameraState(state);
                        break;
                }
                globeControl1.Globe.Refresh();
            }
        }

        private void buttonItem27_Click(object sender, EventArgs e)
        {
            // The click is logged before the check state is tested, so it is recorded even when
            // oblique view is already on.
            LogManager.saveLog(Utility.userName, buttonItem27.Text);
            if (!buttonItem27.Checked)
            {
                buttonItem27.Checked = true;
                buttonItem87.Checked = false;
                buttonItem88.Checked = false;
                // Unlike the other two buttons, this one changes only the mode and jumps to no new
                // camera state.
                globeControl1.Globe.CameraMode = GeoScene.Data.EnumCameraMode.ObliqueView;
            }
        }

        private void sliderGroundTransSet1_ValueChanged(object sender, EventArgs e)
        {
            // The slider gives transparency, so opacity is 100 minus its value, e.g. 30 gives 70.
            // The same opacity goes to the road layer that loadTreeView recorded, when the globe
            // has a layer with that caption.
            globeControl1.Globe.GroundOpaque = 100 - sliderGroundTransSet1.Value;
            GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(roadLayerName);
            if (layer != null)
            {
                layer.Opaque = 100 - sliderGroundTransSet1.Value;
            }


            // The value is kept in optiValue and copied to slider4ground, so both sliders show the
            // same setting.
            optiValue = sliderGroundTransSet1.Value;
            slider4ground.Value = optiValue;
        }

        private void btnlegendSet_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, btnlegendSet.Text);
            // The button's check state and the legend's visibility are flipped separately; they
            // agree only as long as they started out agreeing.
            btnlegendSet.Checked = !btnlegendSet.Checked;
            legend.Visible = !legend.Visible;
            globeControl1.Refresh();
        }

        private void buttonItem91_Click(object sender, EventArgs e)
        {
            // The fly-to dialog is shown modally and works on the same globe control.
            FrmFlyToPosition frm = new FrmFlyToPosition(globeControl1);
            frm.ShowDialog();
        }

        /// <summary>
        /// Toggles the layer tree panel. When the panel is hidden, the side bar stays visible only
        /// if sideBarPanelItem4 is visible, and then it shows controlContainerItem5.
        /// </summary>
        private void buttonItem1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItem1.Text);
            buttonItem1.Checked = !buttonItem1.Checked;
            if (buttonItem1.Checked)
            {
                sideBarPanelItem3.Visible = true;
                layerTree.Visible = true;
                controlContainerItem3.Visible = true;
                sideBar1.Visible = true;
                Refresh();

            }
            else
            {
                sideBarPanelItem3.Visible = false;
                layerTree.Visible = false;
                controlContainerItem3.Visible = false;
                if (sideBarPanelItem4.Visible)
                {
                    sideBar1.Visible = true;
                    controlContainerItem5.Visible = true;
                }
                else
                {
                    sideBar1.Visible = false;
                }

                Refresh();
            }
        }

        private void buttonItem89_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItem89.Text);
            // FullScreen sets this button's check state again at its end, so after the call the
            // button matches the full-screen state, whatever the toggle here did.
            buttonItem89.Checked = !buttonItem89.Checked;
            FullScreen();
        }
        /// <summary>
        /// Switches between a borderless window the size of the primary screen, with the taskbar
        /// and all chrome hidden, and the bounds saved on the way in. m_bFullScreen records which
        /// layout is current, so each call does the opposite of the previous one.
        /// </summary>
        private void FullScreen()
        {
            if (!m_bFullScreen)
            {
                // The normal bounds are saved before maximizing; otherwise the exit path would
                // restore the maximized size.
                xOld = this.Location.X;
                yOld = this.Location.Y;
                widthOld = this.Width;
                heightOld = this.Height;
                // Layout is suspended while the border, window state, location and control
                // visibility change, and it is resumed once at the end.
                this.SuspendLayout();
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

                IntPtr hwnd;
                // The taskbar window, found by its Shell_TrayWnd class, is hidden with show
                // command 0 and shown again on exit with 1. When no such window is found, the
                // taskbar is left as it is.
                hwnd = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Shell_TrayWnd", null);
                if (hwnd != IntPtr.Zero)
                {
                    ShowWindow(hwnd.ToInt32(), 0);
                }
                // The size is taken from the primary screen's full bounds, not its working area,
                // so the form also covers the space the hidden taskbar used. The form is placed at
                // (0,0).
                int iWidth = Screen.PrimaryScreen.Bounds.Width;
                int iHeight = Screen.PrimaryScreen.Bounds.Height;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.Location = new Point(0, 0);
                SetFullScreen(iWidth, iHeight);
                btnToolNone.SetImage(Application.StartupPath + "\\Resource\\image\\Pan1.png");
                btnToolSelect.SetImage(Application.StartupPath + "\\Resource\\image\\select1.png");

                buttonItem89.Checked = true;

                // The side bar, both splitters, the status strip, the ribbon and pictureBox1 are
                // hidden here, and the exit path shows each of them again.
                this.sideBar1.Visible = false;
                this.expandableSplitter1.Expanded = false;
                this.expandableSplitter1.Visible = false;
                this.statusStrip1.Visible = false;
                this.expandableSplitter2.Expanded = false;
                this.expandableSplitter2.Visible = false;
                ribbonControl1.Visible = false;
                this.pictureBox1.Visible = false;


                this.ResumeLayout();
                m_bFullScreen = true;
            }
            else
            {
                this.SuspendLayout();
                IntPtr hwnd;
                hwnd = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Shell_TrayWnd", null);
                if (hwnd != IntPtr.Zero)
                {
                    ShowWindow(hwnd.ToInt32(), 1);
                }
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.Location = new Point(xOld, yOld);
                SetFullScreen(widthOld, heightOld);
                btnToolNone.SetImage(Application.StartupPath + "\\Resource\\image\\Pan1.png");
                btnToolSelect.SetImage(Application.StartupPath + "\\Resource\\image\\select1.png");
                buttonItem89.Checked = false;
                // After restoring the chrome, the exit path hides the layer tree panel in the same
                // way as unchecking buttonItem1. The side bar then stays only when
                // sideBarPanelItem4 is visible.
                this.expandableSplitter1.Expanded = true;
                this.expandableSplitter1.Visible = true;
                this.sideBar1.Visible = true;
                // buttonItem1 is checked here and unchecked again further down, once the layer
                // panel is hidden, so it ends unchecked.
                buttonItem1.Checked = true;

                this.expandableSplitter2.Visible = true;
                this.statusStrip1.Visible = true;
                ribbonControl1.Visible = true;

                this.pictureBox1.Visible = true;

                this.ResumeLayout();
                m_bFullScreen = false;
                this.Focus();

                sideBarPanelItem3.Visible = false;
                layerTree.Visible = false;
                controlContainerItem3.Visible = false;
                if (sideBarPanelItem4.Visible)
                {
                    sideBar1.Visible = true;
                    controlContainerItem5.Visible = true;
                }
                else
                {
                    sideBar1.Visible = false;
                }
                buttonItem1.Checked = false;
                this.Refresh();
            }
        }
        /// <summary>
        /// Sets only the size; callers set Location themselves.
        /// </summary>
        private void SetFullScreen(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }
        /// <summary>
        /// F5 toggles full screen in either direction, while Escape only leaves it.
        /// </summary>
        private void MainFrm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    FullScreen();
                    break;
                case Keys.Escape:
                    if (m_bFullScreen)
                    {
                        FullScreen();
                    }
                    break;
            }
            if ((e.KeyCode == Keys.P) && (e.Modifiers == Keys.Control))
            {

            }
        }
        /// <summary>
        /// Converts two globeControl1 client points to screen coordinates and returns the top-left,
        /// with the width and height between the points passed out. The top-left is clamped to at
        /// least the primary screen's bounds origin, and the bottom-right is capped at the working
        /// area's width and height. E.g. client points (0,0) and (800,600) on a control at screen
        /// (100,50), with a 1920 by 1040 working area, give (100,50) and 800 by 600.
        /// </summary>
        private System.Drawing.Point getUpperLeftPoint(System.Drawing.Point p1, System.Drawing.Point p2, out int mapWidth, out int mapHeight)
        {
            Rectangle r = new Rectangle();
            p1 = globeControl1.PointToScreen(p1);
            p2 = globeControl1.PointToScreen(p2);
            int screenX = System.Windows.Forms.Screen.PrimaryScreen.Bounds.X;
            int screenY = Screen.PrimaryScreen.Bounds.Y;
            int workWidth = Screen.PrimaryScreen.WorkingArea.Width;
            int workHeight = Screen.PrimaryScreen.WorkingArea.Height;
            if (p1.X < screenX)
                r.X = screenX;
            else
                r.X = p1.X;
            if (p1.Y < screenY)
                r.Y = screenY;
            else
                r.Y = p1.Y;
            p1.X = r.Left;
            p1.Y = r.Top;
            if (p2.X > workWidth)
                p2.X = workWidth;
            else
                p2.X = p2.X;
            if (p2.Y > workHeight)
                p2.Y = workHeight;
            else
                p2.Y = p2.Y;
            r.Width = p2.X - r.X;
            r.Height = p2.Y - r.Y;
            mapWidth = r.Width;
            mapHeight = r.Height;
            return new System.Drawing.Point(r.Left, r.Top);
        }

        private void buttonItem13_Click(object sender, EventArgs e)
        {
            // Copies the screen area that starts at globeControl1's top-left on screen, sized to
            // panelEx5, into printImage, which printDocument1_PrintPage later draws.
            System.Drawing.Point p1 = new System.Drawing.Point(Convert.ToInt32(0), Convert.ToInt32(0));
            System.Drawing.Point p2 = new System.Drawing.Point(Convert.ToInt32(panelEx5.Width), Convert.ToInt32(panelEx5.Height));
            int wid, hei;
            System.Drawing.Point p = getUpperLeftPoint(p1, p2, out wid, out hei);
            printImage = new Bitmap(Convert.ToInt32(panelEx5.Width), Convert.ToInt32(panelEx5.Height));
            Graphics g = Graphics.FromImage(printImage);
            g.CopyFromScreen(p, new Point(0, 0), new Size(Convert.ToInt32(panelEx5.Width), Convert.ToInt32(panelEx5.Height)));
            // The user first picks a printer and then sees a preview. The document prints only
            // when both dialogs return OK.
            PrintDialog dialog = new PrintDialog();
            dialog.Document = this.printDocument1;
            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    PrintPreviewDialog ppd = new PrintPreviewDialog();
                    ppd.Document = this.printDocument1;
                    if (DialogResult.OK == ppd.ShowDialog())
                    {
                        this.printDocument1.Print();
                    }
                }
            }
            catch
            {

                // When a dialog or printing throws, OnEndPrint is called on the document's print
                // controller with a new PrintEventArgs, and the exception does not propagate.
                this.printDocument1.PrintController.OnEndPrint(
                    this.printDocument1, new System.Drawing.Printing.PrintEventArgs());
            }
        }

        private void printDocument1_PrintPage(object sender,
            System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws the captured image at (10,10) at its own pixel size. Since HasMorePages is
            // never set, one page is printed.
            e.Graphics.DrawImage(this.printImage, 10, 10);
        }

        /// <summary>
        /// Shows the layer name and record count in the status strip. The count shown is dataCount
        /// minus one, e.g. 11 gives 10, and the length comes from PipeLength(currentLayer, 0),
        /// shown with two decimals.
        /// </summary>
        private void ToolStripText(string currentLayer, int dataCount)
        {
            if (dataCount != 0)
            {
                double pipelength = PipeLength(currentLayer, 0);
                toolStripNumbers.Text = " 管线类型：" + currentLayer + " | 共有：" + Convert.ToString(dataCount - 1) + "条记录";
                toolStripFeatureLength.Text = " 管线里程：" + pipelength.ToString("0.00") + " 米";

            }
            else
            {
                // With no records, only the count text is set, and the length label keeps whatever
                // text it had before.
                toolStripNumbers.Text = "管线类型： " + currentLayer + "| 共有：" + 0 + " 条记录 | ";
            }
        }
    }
}
