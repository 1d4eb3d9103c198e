/*
 * Adds player hooks: ProcessControls fills PlayerControls, and UpdateInFrame allows a lighter
 * extra refresh.
 */
namespace Monster.Engine.Input.ControlsLayouts
{
	public abstract class PlayerControlsLayout : ControlsLayout
	{
		protected PlayerControlsLayout(KeyCombinationManager manager) : base(manager)
		{
		}

		public abstract void ProcessControls(PlayerControls controls);

		public abstract void UpdateInFrame(PlayerControls controls);
	}
}
