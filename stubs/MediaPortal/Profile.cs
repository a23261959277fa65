// Stand-in for MediaPortal's MediaPortal.Profile.Settings (the host program is not rebuilt):
// an XML settings file of sections of named entries, values kept as text, bools as "yes"/"no".
// The file is read when opened and written back on Dispose when something changed.
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace MediaPortal.Profile
{
    public class Settings : IDisposable
    {
        private readonly string _fileName;
        private readonly XmlDocument _document = new XmlDocument();
        private bool _changed;

        /// <summary>
        /// Each instance reads the file anew and shares no cache with other instances, unlike
        /// MediaPortal's Settings, which keeps cached settings by file name.
        /// </summary>
        public Settings(string fileName)
        {
            _fileName = fileName;
            if (File.Exists(fileName))
                _document.Load(fileName);
            else
                _document.AppendChild(_document.CreateElement("profile"));
        }

        private XmlElement Entry(string section, string entry, bool create)
        {
            XmlElement oSection = Child(_document.DocumentElement, "section", section, create);
            return oSection == null ? null : Child(oSection, "entry", entry, create);
        }

        private XmlElement Child(XmlElement parent, string tag, string name, bool create)
        {
            foreach (XmlElement child in parent.GetElementsByTagName(tag))
                if (child.GetAttribute("name") == name)
                    return child;
            if (!create)
                return null;
            XmlElement created = _document.CreateElement(tag);
            created.SetAttribute("name", name);
            return (XmlElement)parent.AppendChild(created);
        }

        public string GetValueAsString(string section, string entry, string defaultValue)
        {
            XmlElement oEntry = Entry(section, entry, false);
            return oEntry == null ? defaultValue : oEntry.InnerText;
        }

        public int GetValueAsInt(string section, string entry, int defaultValue)
        {
            int value;
            return int.TryParse(GetValueAsString(section, entry, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public bool GetValueAsBool(string section, string entry, bool defaultValue)
        {
            string value = GetValueAsString(section, entry, null);
            return value == null ? defaultValue : value == "yes";
        }

        public void SetValue(string section, string entry, object value)
        {
            Entry(section, entry, true).InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
            _changed = true;
        }

        public void SetValueAsBool(string section, string entry, bool value)
        {
            SetValue(section, entry, value ? "yes" : "no");
        }

        public void Dispose()
        {
            if (!_changed)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_fileName)));
            _document.Save(_fileName);
            _changed = false;
        }
    }
}
