/*
 * Base data model for object systems, binding mainOrder in PRE_INIT mode.
 */
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Scene
{
	public abstract class ObjectSystemData<T> : DataModel<T> where T : ObjectSystem
	{
		[BindData(DataBindMode.PRE_INIT)]
		public ObjectTypeOrder mainOrder;
	}
}
