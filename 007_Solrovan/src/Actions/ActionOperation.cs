using System;
using System.Collections.Generic;

using Solrovan;
using Solrovan.Base;
using Solrovan.Serialization;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace Solrovan.Actions
{ /// <summary>
  /// //# ActionOperation - Операция по действиям, состоит из списка описания действий, ссылки на функцию для выполнения действий, тег для отображения
  /// </summary>
  [Serializable]
  public class ActionOperation:Identification,IActionOperation,IIdentification,IXmlSerializable
    {
       private SerDictionary<string,MethodParam> _params; /// <summary> Параметры </summary>
       private EIfError goto_iferror;          /// <summary>     Если была ошибка? </summary>
       private DMethod method; /// <summary> Функция для выглолнения операции по действиям </summary>

       /// <summary>
       /// //# Конструктор по умолчанию
       /// </summary>
       public ActionOperation()
        { }

       public ActionOperation(string id, DMethod method, params Object[] parameters):this()
        { if (parameters==null) {return;}
          this.ID = id;
          this.Params = new SerDictionary<string,MethodParam>();
          this.Method = method;
          foreach (Object param in parameters)
                { MethodParam mp = new MethodParam(param);
                  // Each key gets a random suffix, so the keys are unique but differ on every run,
                  // and nothing links a key to a parameter's position.
                  Params.Add(string.Format("Param_{0}",System.IO.Path.GetRandomFileName()),mp);
                }
        }

      public ActionOperation(DMethod method, params object[] parameters)
        : this(string.Format("Oper_{0}",System.IO.Path.GetRandomFileName()),method,parameters)
        {
        }


      public ActionOperation(string id, DMethod method, Dictionary<string,MethodParam> parameters):this()
        {
          if (parameters==null) {return;}
          this.ID = id;
          this.Params = new SerDictionary<string,MethodParam>();
          this.Method = method;
          foreach (string key in parameters.Keys)
                { MethodParam mp = parameters[key];
                  // The caller's MethodParam instances are shared, not cloned, so later changes to
                  // them show up here.
                  Params.Add(key,mp);
                }
        }

      public ActionOperation(DMethod method, System.Collections.Generic.List<MethodParam> list):
                this(string.Format("Oper_{0}",System.IO.Path.GetRandomFileName()),method,list==null?null:System.Linq.Enumerable.ToDictionary(list,p=>string.Format("Param_{0}",System.IO.Path.GetRandomFileName())))
      { }

    /// <summary>
    /// //# Преобразует ActionOperation в массив из MethodParam
    /// </summary>
    /// <returns> Возвращает массив из MethodParam</returns>
    public MethodParam[] GetParams()
            { if (Params==null) {return null;}
                 // The array follows the dictionary's enumeration order, which is not guaranteed
                 // to match insertion order.
                 MethodParam[] mplist = new MethodParam[Params.Count];
                 Params.Values.CopyTo(mplist,0);
                 return mplist;
            }

    public override string ToString ()
        { return DisplayName==null?ID:DisplayName;
        }

    /// <summary>
    /// //# Параметры
    /// </summary>
    public SerDictionary<string,MethodParam> Params
        { get { return _params; }
          set { if (_params==value) {return;}
                _params = value;
              }
        }

    /// <summary>
    /// //# Если была ошибка?
    /// </summary>
    public EIfError IfError
        { get {return goto_iferror;}
          set {goto_iferror = value;}
        }

    /// <summary>
    /// //# Функция для выглолнения операции по действиям
    /// </summary>
    [XmlIgnore]
    public DMethod Method
        { get { return method; }
          set { if (method==value) {return;}
                method = value;
              }
        }

    /// <summary>
    /// //# Записывает операцию по действиям в XML-файл в формате DML
    /// </summary>

     public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Attributes have to be written before the serialized dictionary, because writing
            // child content closes the start tag.
            writer.WriteAttributeString("IfError",IfError.ToString());
            // A new XmlSerializer is built on every call; serializing a null Params writes a nil
            // element.
            XmlSerializer ser = new XmlSerializer(typeof(SerDictionary<string,MethodParam>));
            ser.Serialize(writer,Params);
        }

    /// <summary>
    /// //# Читает операцию по действиям из XML-файла в формате DML
    /// </summary>
    /// <param name="reader"> Входной поток данных, находящийся в состоянии, позволяющем выполнить чтение</param>

      public override void ReadXml (XmlReader reader)
        {
            base.ReadXml(reader);

            string s_err = reader.GetAttribute("IfError");
            // When IfError is missing, it defaults to Continue; an unknown name makes Enum.Parse
            // throw.
            if (s_err!=null) {IfError=(EIfError)Enum.Parse(typeof(EIfError),s_err);}
            else {IfError=EIfError.Continue;}

            // ReadToFollowing searches forward in document order, so without a Dictionary child it
            // can run past this element's end; Params then stays as it was.
            if (reader.ReadToFollowing("Dictionary"))
                        {
                          XmlSerializer ser = new XmlSerializer(typeof(SerDictionary<string,MethodParam>));
                          _params = (SerDictionary<string,MethodParam>)ser.Deserialize(reader);
                        }
            // A trailing end tag is skipped so that the reader ends up after this element.
            if (reader.NodeType==XmlNodeType.EndElement)
                {reader.Skip();}
        }

    /// <summary>
    /// //# Данный метод всегда возвращает null, и не имеет дальнейшей реализации.
    /// </summary>
    /// <returns>  Возвращает null</returns>
     public override XmlSchema GetSchema()
        {
            return null;
        }
    }
}
