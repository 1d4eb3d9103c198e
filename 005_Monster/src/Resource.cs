namespace Monster;

using _Microsoft.Android.Resource.Designer;

// This whole file is needed to force mobile builds to include all the resources,
// even ones that aren't actively used at compile time. So do not delete this file
// or mobile builds will not be able to find all their needed resources.

public class Resource : _Microsoft.Android.Resource.Designer.Resource
{
}
