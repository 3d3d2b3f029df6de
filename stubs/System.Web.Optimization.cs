// Stand-in for the namespace of the Microsoft.AspNet.Web.Optimization package, which NuGet doesn't serve here.
// src/ViewSwitcher.ascx.cs only imports it; nothing in it is called.
namespace System.Web.Optimization
{
}
