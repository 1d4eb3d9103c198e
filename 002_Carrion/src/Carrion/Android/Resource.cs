/*
 * Partial Resource class exposing the constants inherited from ResourceConstant.
 */
using _Microsoft.Android.Resource.Designer;

namespace Carrion.Android
{
    public partial class Resource : ResourceConstant
    {
        public Resource()
        {
        }
    }
}
