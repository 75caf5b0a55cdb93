/*
 * Describes a variable by its .NET Type plus an optional display name. In XML the type becomes a
 * Type attribute holding Type.ToString(), and reading it back resolves that text with
 * Type.GetType.
 */
using System;

namespace Solrovan.Base
{
    [Serializable]
    public class VariableDescription : Displayed, System.Xml.Serialization.IXmlSerializable
    {
        public VariableDescription()
            : base()
        {
        }

        private Type _type;
        public VariableDescription(Type type, string display_name)
            : base(display_name)
        {
            Type = type;
        }

        public VariableDescription(Type type)
            : this(type, null)
        {
        }

        public override string ToString()
        {
            // Gives null, not an empty string, when no type is set.
            return (Type == null) ? null : Type.ToString();
        }

        public virtual Type Type
        {
            get { return _type; }
            set { _type = value; }
        }



		#region IXmlSerializable Members

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            if (this.Type != null)
                writer.WriteAttributeString("Type", this.Type.ToString());
        }

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            string s = reader.GetAttribute("Type");
            // A missing attribute leaves Type unchanged. An unresolvable name sets it to null,
            // because Type.GetType returns null for that case.
            if (s != null)
                this.Type = Type.GetType(s);
            // Besides end elements, this also skips when the reader sits on an element named like
            // this runtime class; Skip then moves past that whole element and its children.
            if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Name == this.GetType().Name)
                reader.Skip();
        }

        public override System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        #endregion
	}
}
