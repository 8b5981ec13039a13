using System;

namespace Zallavo
{
    /// <summary>
    /// An entry of annex.xml: an annotation name and the pipeline it belongs to.
    /// </summary>
    public class Annex
    {
        public string pipe;
        public string name;

        public Annex(string pipe, string name)
        {
            this.pipe = pipe;
            this.name = name;
        }
    }
}
