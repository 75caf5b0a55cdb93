/*
 * Builds a script into an assembly that is already loaded. The provider passed in picks the
 * language, and a failed build ends in an exception.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Text;

using Solrovan.Plugins;

partial class ScriptAssembly {
    /// <summary>
    /// Compiles one script in memory against System and this API assembly. Compiler errors are
    /// thrown with their text.
    /// </summary>
    static Assembly CompileFile(CodeDomProvider provider, String source_file)
    {
        CompilerParameters parameters = new CompilerParameters();
        parameters.GenerateInMemory = true;
        parameters.GenerateExecutable = false;
        parameters.ReferencedAssemblies.Add("System.dll");
        parameters.ReferencedAssemblies.Add("System.Xml.dll");
        parameters.ReferencedAssemblies.Add("System.Drawing.dll");
        parameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
        // The plug-in API assembly is referenced by its file path, so scripts can name its types.
        parameters.ReferencedAssemblies.Add(typeof(IBasePlugin).Assembly.Location);

        CompilerResults results = provider.CompileAssemblyFromFile(parameters, source_file);
        if (results.Errors.HasErrors) {
            StringBuilder text = new StringBuilder();
            foreach (CompilerError error in results.Errors) {
                // Warnings are skipped here and never set HasErrors, so a script with only
                // warnings still returns its assembly.
                if (!error.IsWarning)
                    text.AppendLine(error.ToString());
            }
            throw new Solrovan.FentetorException(text.ToString());
        }
        return results.CompiledAssembly;
    }
}
