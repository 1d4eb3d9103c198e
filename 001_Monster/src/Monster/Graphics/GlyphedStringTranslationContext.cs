using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Engine.Input;

namespace Monster.Graphics
{
    /// <summary>
    /// Builds a translated text into a GlyphedString: text parts are appended as text and each
    /// parameter as the glyphs of its keys, for the gamepad or for keyboard and mouse.
    /// </summary>
    public class GlyphedStringTranslationContext : TranslationContext
    {
        private readonly GlyphedString glyphedString;
        private readonly List<KeyCombinationEntryVariants> parameters = new List<KeyCombinationEntryVariants>();
        public SpriteFont font;
        public bool isGamepad;

        public GlyphedStringTranslationContext(GlyphedString glyphedString)
        {
            this.glyphedString = glyphedString;
        }

        public GlyphedStringTranslationContext Clear()
        {
            parameters.Clear();
            return this;
        }

        public GlyphedStringTranslationContext AddParameter(KeyCombinationEntryVariants parameter)
        {
            parameters.Add(parameter);
            return this;
        }

        public override void BeginTranslation()
        {
            glyphedString.Begin(font);
        }

        public override void AppendString(string str)
        {
            glyphedString.AppendParseNL(str);
        }

        /// <summary>
        /// A parameter the caller did not add is left out.
        /// </summary>
        public override void AppendParameter(int index)
        {
            if (index >= 0 && index < parameters.Count)
                parameters[index].GetCodeToGlyphedString(glyphedString, isGamepad);
        }

        public override void FinalizeTranslation()
        {
        }
    }
}
