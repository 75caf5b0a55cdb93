namespace Solrovan.VisualDesign.ControlModel
{
    /// <summary>
    /// Base of the objects placed on a visual design surface; the surface's event arguments carry
    /// them.
    /// </summary>
    public abstract class AVDesignControlObject
    {
    }
}
