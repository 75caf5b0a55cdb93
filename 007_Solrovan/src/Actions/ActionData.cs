/*
 * Keeps a table of methods keyed by operation id and supplies parameter values for them from the
 * parameter itself or from an attached variables context. GetValue checks in a fixed order: it
 * uses the default value when the parameter says it was used, otherwise the named environment
 * variable when both a variable id and a context exist, and otherwise the constant value.
 */
using System.Collections.Generic;

namespace Solrovan.Actions
{
    public class ActionData : IBindingContext, IExecuteContext
    {
        protected Dictionary<string, DMethod> methods = new Dictionary<string, DMethod>();

        protected Base.IVariablesContext environmentVariables;

        public DMethod GetMethod(string operation_id)
        {
            // An unknown operation id gives null instead of throwing.
            if (!methods.ContainsKey(operation_id))
                return null;
            return methods[operation_id];
        }

        public object GetValue(string operation_id, string param_id, IMethodParam param)
        {
            if (param == null)
                return null;
            if (param.UsedDefaultValue)
                return param.DefaultValue;
            // A parameter that names a variable while no context is attached falls through to its
            // constant value.
            if (param.EnvVariableID != null && EnvironmentVariables != null)
                return EnvironmentVariables.GetValue(param.EnvVariableID);
            return param.ConstValue;
        }

        public void AddOperationMethod(string operation, DMethod method)
        {
            // The first method registered for an operation stays; a later one with the same key is
            // silently ignored, not swapped in and not reported.
            if (methods.ContainsKey(operation))
                return;
            methods.Add(operation, method);
        }

        public Solrovan.Base.IVariablesContext EnvironmentVariables
        {
            get { return environmentVariables; }
            set
            {
                if (environmentVariables == value)
                    return;
                environmentVariables = value;
            }
        }
    } 
}
