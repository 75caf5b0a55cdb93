/*
 * Base type that carries a display name and writes it as a DisplayName attribute on the current
 * XML element. Subclasses override WriteXml and ReadXml and call the base versions first, so that
 * each level adds its own attributes to the same element.
 */
using System;

namespace Solrovan.Base
{
    [Serializable]
    public class Displayed : System.Xml.Serialization.IXmlSerializable
    {
        public Displayed() : base()
        {
        }

        public Displayed(string display_name)
            : this()
        {
            DisplayName = display_name;
        }

        private string displayName;
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// A null display name writes no attribute, so it reads back as null.
        /// </summary>
        public virtual void WriteXml(System.Xml.XmlWriter writer)
        {
            if (this.DisplayName != null)
                writer.WriteAttributeString("DisplayName", this.DisplayName);
        }

        public virtual void ReadXml(System.Xml.XmlReader reader)
        {
            // An absent attribute sets the name to null, which matches what WriteXml leaves out.
            this.DisplayName = reader.GetAttribute("DisplayName");
            // If the reader stands on an end element, Skip moves it past that node before the
            // caller continues.
            if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                reader.Skip();
        }



        #region IXmlSerializable Members

        public virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        #endregion
    }
}
