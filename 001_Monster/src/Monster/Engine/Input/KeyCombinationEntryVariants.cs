using Microsoft.Xna.Framework;
using Monster.Graphics;

namespace Monster.Engine.Input
{
    /// <summary>
    /// An action with several bindings (keyboard and mouse, gamepad, or more than one of each);
    /// any one of them triggers it.
    /// </summary>
    public class KeyCombinationEntryVariants
    {
        public readonly KeyCombinationEntry[] entries;

        public KeyCombinationEntryVariants(params KeyCombinationEntry[] entries)
        {
            this.entries = entries;
        }

        public bool IsTriggered
        {
            get
            {
                for (int i = 0; i < entries.Length; i++)
                    if (entries[i].IsTriggered)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// The longest axis among the entries, so the strongest of several sticks wins.
        /// </summary>
        public Vector2 Axis2D
        {
            get
            {
                Vector2 result = Vector2.Zero;
                for (int i = 0; i < entries.Length; i++)
                    if (entries[i].Axis2D.LengthSquared() > result.LengthSquared())
                        result = entries[i].Axis2D;
                return result;
            }
        }

        /// <summary>
        /// Appends the keys of the first gamepad entry, or of the first keyboard and mouse entry.
        /// </summary>
        public void GetCodeToGlyphedString(GlyphedString str, bool forGamepad)
        {
            for (int i = 0; i < entries.Length; i++)
            {
                if (((entries[i].inputType & InputType.GAMEPAD) != 0) == forGamepad)
                {
                    entries[i].combination.AppendToGlyphedString(str);
                    return;
                }
            }
        }
    }
}
