#pragma warning disable 1591

namespace Monster {
	
	
	/// <summary>
	///  A class representing application resources.
	/// </summary>
	public class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
		
		public Resource() : 
				base() {
		}
	}
}
#pragma warning restore 1591
