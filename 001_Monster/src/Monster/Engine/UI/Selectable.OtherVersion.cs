/*
 * Holds a selection flag and links to neighbouring selectables on four sides; Update hands each
 * input state to a private handler.
 */
namespace Monster.Engine.UI
{
    public class Selectable
    {
        private bool isSelected;
        public bool IsSelected { get => isSelected; set => isSelected = value; }

        public Selectable leftSide;
        public Selectable upSide;
        public Selectable rightSide;
        public Selectable downSide;

        public Selectable()
        {
        }

        public void Update(InputState state)
        {
            HandleStuff(state);
        }

        private void HandleStuff(InputState state)
        {
        }
    }
}
