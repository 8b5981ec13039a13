using System;

namespace Zallavo
{
    /// <summary>
    /// A pipeline type of PipelineType.xml: code → type and name shown in the balloon header.
    /// </summary>
    public class PipelineType
    {
        public string code;
        public string name;
        public string type;

        public PipelineType(string code, string name, string type)
        {
            this.code = code;
            this.name = name;
            this.type = type;
        }

        public override bool Equals(object obj)
        {
            PipelineType p = obj as PipelineType;
            return p != null && p.code == code && p.name == name && p.type == type;
        }

        public override int GetHashCode()
        {
            return (code + "|" + name + "|" + type).GetHashCode();
        }
    }
}
