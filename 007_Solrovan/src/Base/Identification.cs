/*
 * Adds a string ID to the display name, and carries it as an ID attribute beside DisplayName on
 * the same XML element.
 */
using System;
using Solrovan.Actions;

namespace Solrovan.Base
{
    [Serializable]
    public class Identification : Displayed, IIdentification
    {
        public Identification() : base()
        {
        }
        public Identification(string id, string display_name)
            : base(display_name)
        {
            ID = id;
        }

        private string _id;
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }


        #region IXmlSerializable Members

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            // ID is written on every call, unlike DisplayName, which the base leaves out when it
            // is null.
            writer.WriteAttributeString("ID", this.ID);
        }

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // The base reads DisplayName first while the reader is still on the element, and ID is
            // then read from that same element.
            base.ReadXml(reader);
            this.ID = reader.GetAttribute("ID");
            if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                reader.Skip();
        }

        public override System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        #endregion
    }
}
