/*
 * Attaches a resource name, description and table to a property, for looking up its display text.
 * Only one may be placed per property, and derived classes inherit it. Description and Table start
 * empty and are set only by their named setters.
 */
using System;

using System.ComponentModel;

namespace Fenrivia.Graphics3D.Globalization
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class GlobalizedPropertyAttribute : System.Attribute
    {
        private string resourceName = "";
        private string resourceDescription = "";
        private string resourceTable = "";
        /// <summary>
        /// The name is the only value the constructor needs.
        /// </summary>
        public GlobalizedPropertyAttribute(string name)
        {
            resourceName = name;
        }

        public string Name
        {
            get { return resourceName; }
            set { resourceName = value; }
        }

        public string Description
        {
            get { return resourceDescription; }
            set { resourceDescription = value; }
        }

        public string Table
        {
            get { return resourceTable; }
            set { resourceTable = value; }
        }
    }
}
