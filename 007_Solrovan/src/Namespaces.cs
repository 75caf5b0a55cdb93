// Namespaces that files of this library import but that hold no types of their own.
namespace Solrovan.Conditions.Base { }
namespace Solrovan.Conditions.Conditions { }
namespace Solrovan.Variables { }
namespace Solrovan.Variables.Components { }
namespace Solrovan.PlanGrid.CComponents { }
