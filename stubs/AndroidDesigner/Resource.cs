// Stand-in: the base classes that an Android build generates for the resource designer
// classes (Resource.cs, Resource.Designer.cs). They hold no resource ids here.
namespace _Microsoft.Android.Resource.Designer
{
    public partial class ResourceConstant
    {
    }

    public partial class Resource : ResourceConstant
    {
    }
}
