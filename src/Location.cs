/*
 * Holds a name and x, y, z coordinates parsed from strings; read-only after construction.
 */
using System;

namespace Zallavo
{
    public class Location
    {
        private string name;
        private double x;
        private double y;
        private double z;

        public Location(string name,string x,string y,string z)
        {
            this.name = name;
            if (!string.IsNullOrEmpty(x))
                this.x = Convert.ToDouble(x);
            if (!string.IsNullOrEmpty(y))
                this.y = Convert.ToDouble(y);
            if (!string.IsNullOrEmpty(z))
                this.z = Convert.ToDouble(z);
        }

        public string NAME
        {
            get { return name; }
        }
        public double X
        {
            get { return x; }
        }
        public double Y
        {
            get { return y; }
        }
        public double Z
        {
            get { return z; }
        }
    }
}
