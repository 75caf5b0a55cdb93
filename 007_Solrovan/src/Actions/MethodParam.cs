/*
 * Holds one operation argument as either an environment variable ID or a constant value, plus an
 * optional default value and a flag for whether that default is used. It reads and writes itself
 * as XML through IXmlSerializable. WriteXml stores constants and defaults as text with their full
 * type name, and ReadXml rebuilds them with Convert.ChangeType. ReadXml expects child elements in
 * the order WriteXml writes them: Value or EnvVarID first, then DefaultValue.
 */
using System;

using System.Reflection;

using Solrovan.Base;

using System.Xml;
using System.Xml.Schema;

using System.Xml.Serialization;


namespace Solrovan.Actions
{ [Serializable]
  public class MethodParam:Displayed,IMethodParam, IXmlSerializable
    {
      private string envVariableID;
      private object _value;
      private object defaultValue;
      private bool usedDefaultValue;

      public override string ToString ()
          { return (EnvVariableID==null?(ConstValue==null?"(none)":ConstValue.ToString()):(EnvVariableID));
          }

      public MethodParam()
        : base()
          {
          }

      public MethodParam(object val):this()
        { this.ConstValue = val;
        }
      public MethodParam(string env_variable_id):this()
        { this.EnvVariableID = env_variable_id;
          this.ConstValue = null;
        }

      /// <summary>
      /// Copies the value of each public property returned by GetProperties onto a new instance
      /// through reflection, so a referenced object such as ConstValue ends up shared by both
      /// copies.
      /// </summary>
      public MethodParam Clone()
        { var mp = new MethodParam();
          PropertyInfo[] props = mp.GetType().GetProperties();
          foreach (PropertyInfo p in props)
                    { p.SetValue(mp,p.GetValue(this,null),null);
                    }
          return mp;
        }

     public string EnvVariableID
      { get { return envVariableID;}
              set {if (envVariableID==value) {return;}
                    envVariableID = value;
                  }
      }

    public object ConstValue
      { get { return _value; }
        // Assigning null leaves the field null, and any other value is stored as given.
        set { _value = null;
              if (value == null) {return;}
              _value = value;
            }
      }

    public bool UsedDefaultValue
      { get {return usedDefaultValue;}
        set {usedDefaultValue = value;}
      }

    public object DefaultValue
      { get {return defaultValue;}
        set {defaultValue = value;}
      }

   public override void WriteXml (XmlWriter writer)
        {
            base.WriteXml(writer);
            // When an environment variable ID is set, it decides the whole output and any constant
            // value is not written.
            bool is_env = EnvVariableID!=null;
            writer.WriteAttributeString("EnvVar",is_env.ToString());
            writer.WriteAttributeString("UsedDef",UsedDefaultValue.ToString());
            if (is_env==false)
                  { if (ConstValue!=null)
                       { writer.WriteStartElement("Value");
                         // The full type name is written so ReadXml can convert the text back, for
                         // example an int 5 becomes <Value Type="System.Int32">5</Value>.
                         writer.WriteAttributeString("Type",ConstValue.GetType().FullName);
                         writer.WriteValue(ConstValue.ToString());
                         writer.WriteEndElement();
                       }
                  }
             else
                  { writer.WriteElementString("EnvVarID",EnvVariableID);
                  }
            if (DefaultValue!=null)
               { writer.WriteStartElement("DefaultValue");
                 writer.WriteAttributeString("Type",DefaultValue.GetType().FullName);
                 writer.WriteValue(DefaultValue.ToString());
                 writer.WriteEndElement();
                }
        }

      /// <summary>
      /// Attributes are read while the reader is still on the start element, because
      /// ReadStartElement moves past it.
      /// </summary>
      public override void ReadXml (XmlReader reader)
        {
            base.ReadXml(reader);
            bool is_env = false;
            string s_is_env = reader.GetAttribute("EnvVar");
            if (s_is_env!=null) {is_env = bool.Parse(s_is_env);}

            // A missing UsedDef attribute means false, not the value held before reading.
            UsedDefaultValue = false;
            s_is_env = reader.GetAttribute("UsedDef");
            if (s_is_env!=null) {UsedDefaultValue = bool.Parse(s_is_env);}

            // An element with no value, variable or default is empty and has no end tag to read.
            if (reader.IsEmptyElement) {reader.Read(); ConstValue = null; EnvVariableID = null; DefaultValue = null; return;}
            // The wrapper element is expected to be named after the runtime type, so an instance
            // of a derived class needs an element with that type's name.
            reader.ReadStartElement(GetType().Name);
            if (is_env==false) // value
               {
                if (reader.Name=="Value")
                    { string ltypename = reader.GetAttribute("Type");
                      reader.ReadStartElement("Value");
                      if (ltypename!=null)
                        { var somet = Type.GetType(ltypename);
                          string sval = reader.ReadString();
                          // Converts the stored text back, so "5" with type System.Int32 becomes a
                          // boxed int 5.
                          ConstValue = Convert.ChangeType(sval, somet);
                        }
                      else
                        { ConstValue = null;}
                      reader.ReadEndElement();
                    }
                 else
                   { ConstValue = null;}
                // Clears the other kind of source so that only one of constant or variable stays
                // set after reading.
                this.EnvVariableID = null;
              }
             else
               { if (reader.Name=="EnvVarID")
                    { EnvVariableID = reader.ReadElementString("EnvVarID");
                    }
                 else {EnvVariableID = null;}
                 ConstValue = null;
              }

            // DefaultValue is optional and is only read after the Value or EnvVarID part, matching
            // the order WriteXml uses.
            if (reader.Name=="DefaultValue")
               {
                string ltypename = reader.GetAttribute("Type");
                reader.ReadStartElement("DefaultValue");
                if (ltypename!=null)
                  { var somet = Type.GetType(ltypename);
                    string sval = reader.ReadString();
                    DefaultValue = Convert.ChangeType(sval, somet);
                  }
                else
                  { DefaultValue = null;}
                reader.ReadEndElement();
              }
            else {DefaultValue=null;}
            // Closes the wrapper element so the reader ends up past this parameter.
            reader.ReadEndElement();
        }

     public override XmlSchema GetSchema ()
        {
            return base.GetSchema();
        }

   }
}
