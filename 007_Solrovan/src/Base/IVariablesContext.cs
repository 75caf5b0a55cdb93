namespace Solrovan.Base
{
    /// <summary>
    /// Source of variable values by name, read by conditions and by action parameters.
    /// </summary>
    public interface IVariablesContext
    {
        object GetValue(string name);
    }
}
