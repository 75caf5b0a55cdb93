using System;
using Solrovan.Serialization;

namespace Solrovan.Actions
{
    /// <summary>
    /// //# Объект с идентификатором и отображаемым именем
    /// </summary>
    public interface IIdentification
    {
        string ID { get; set; }
        string DisplayName { get; set; }
    }

    /// <summary>
    /// //# Описание параметра: значение по умолчанию, переменная окружения или константа
    /// </summary>
    public interface IMethodParam
    {
        bool UsedDefaultValue { get; }
        object DefaultValue { get; }
        string EnvVariableID { get; }
        object ConstValue { get; }
    }

    /// <summary>
    /// //# Операция по действиям: функция, её параметры и поведение при ошибке
    /// </summary>
    public interface IActionOperation
    {
        DMethod Method { get; set; }
        EIfError IfError { get; set; }
        SerDictionary<string, MethodParam> Params { get; set; }
        MethodParam[] GetParams();
    }

    /// <summary>
    /// //# Связывает операцию с функцией (Method не сохраняется в XML)
    /// </summary>
    public interface IBindingContext
    {
        DMethod GetMethod(string operation_id);
    }

    /// <summary>
    /// //# Даёт значения параметров при выполнении операции
    /// </summary>
    public interface IExecuteContext
    {
        object GetValue(string operation_id, string param_id, IMethodParam param);
    }

    /// <summary>
    /// //# Функция для выполнения операции; true - успешно
    /// </summary>
    public delegate bool DMethod(IExecuteContext context, IActionOperation operation);

    /// <summary>
    /// //# Что делать, если операция завершилась ошибкой
    /// </summary>
    public enum EIfError
    {
        Continue = 0,
        Stop = 1
    }
}
