#region NAMESPACES

using System.IO;
using System.Linq;
using System.Xml.Linq;

#endregion

namespace Easy.IO
{
    /// <summary>
    /// Values by section and key, read from and saved to an XML file.
    /// </summary>
    public class Xml
    {
        #region PRIVATE FIELD DATA MEMEBERS

        private string propPath;
        private XElement propRoot = new XElement("Settings");

        #endregion

        /// <summary>
        /// Constructor: reads the file when there is one.
        /// </summary>
        /// <param name="path">The XML file</param>
        public Xml(string path)
        {
            propPath = path;
            if (File.Exists(path))
            {
                // The loaded root replaces the empty "Settings" element; without a file, Save
                // writes a new one.
                propRoot = XElement.Load(path);
            }
        }

        #region Methods

        /// <summary>
        /// Gets the value of a key.
        /// </summary>
        /// <returns>False when the key is absent</returns>
        public bool GetValue(string section, string key, ref string value)
        {
            XElement element = GetKey(section, key);
            if (element == null)
            {
                return false;
            }
            // When the key is absent, the ref value keeps whatever the caller passed in.
            value = element.Value;
            return true;
        }

        /// <summary>
        /// Sets the value of a key.
        /// </summary>
        public void SetValue(string section, string key, string value)
        {
            XElement element = GetKey(section, key);
            if (element == null)
            {
                // A missing key is created inside its section, and a missing section is first
                // appended to the root, so setting a value never fails for lack of either.
                XElement sectionElement = propRoot.Elements("Section").FirstOrDefault(e => (string)e.Attribute("name") == section);
                if (sectionElement == null)
                {
                    sectionElement = new XElement("Section", new XAttribute("name", section));
                    propRoot.Add(sectionElement);
                }
                element = new XElement("Key", new XAttribute("name", key));
                sectionElement.Add(element);
            }
            element.Value = value;
        }

        /// <summary>
        /// Writes the values into the file.
        /// </summary>
        public void Save()
        {
            // The folder must exist before XElement.Save writes the file. CreateDirectory does
            // nothing when it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(propPath));
            propRoot.Save(propPath);
        }

        private XElement GetKey(string section, string key)
        {
            // Keys are searched in every section with the matching "name" attribute, in document
            // order. When names repeat, the first matching key wins.
            return propRoot.Elements("Section")
                           .Where(e => (string)e.Attribute("name") == section)
                           .Elements("Key")
                           .FirstOrDefault(e => (string)e.Attribute("name") == key);
        }

        #endregion
    }
}
