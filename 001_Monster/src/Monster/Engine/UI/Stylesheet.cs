/*
 * Registry of named visual and sound styles, where each name holds a list of variants tagged with
 * context flags. Lookups return the first variant, in insertion order, whose flags share a bit
 * with the requested context. Visual lookups fall back to a fresh transparent style and sound
 * lookups to null. ReloadLocale re-resolves the fonts of registered visual styles through the
 * manager's engine localization.
 */
using System.Collections.Generic;
using Monster.Graphics;
using Monster.Sounds;

namespace Monster.Engine.UI
{ 
    public class Stylesheet
    {

        private readonly UIManager manager;
        private readonly Dictionary<string, List<StyleDescription>> styleContent = new Dictionary<string, List<StyleDescription>>();
        private readonly Dictionary<string, List<SoundStyleDescription>> soundStyleContent = new Dictionary<string, List<SoundStyleDescription>>();

        public Stylesheet(UIManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// Builds a new instance on each call and draws nothing; it is not stored, so this
        /// stylesheet's ReloadLocale does not reach it and its sprite font stays unresolved until
        /// the caller reloads it.
        /// </summary>
        public static StyleDescription CreateDefaultStyle()
        {
            return new TransparentStyle
            {
                rect = StyleRect.CreateFullClient(0, 0, 0, 0),
                clientRect = StyleRect.CreateFullClient(0, 0, 0, 0),
                textRect = StyleRect.CreateCenter(1, 1),
                font = FontLocalization.FONT_DEFAULT
            };
        }

        public void ReloadLocale()
        {
            var localization = manager.Engine.Localization;

            foreach (var value in styleContent.Values)
            {
                for (int i = 0, e = value.Count; i < e; ++i)
                {
                    value[i].ReloadLocale(localization);
                }
            }
        }

        /// <summary>
        /// A duplicate name appends rather than replaces, so a style added earlier for an
        /// overlapping context takes precedence in GetStyle.
        /// </summary>
        public void AddStyle(string name, StyleDescription description)
        {
            if (!styleContent.TryGetValue(name, out var styles))
            {
                styles = new List<StyleDescription>();
                styleContent.Add(name, styles);
            }

            styles.Add(description);
        }

        public StyleDescription GetStyle(string name, StylesheetContext context)
        {
            if (styleContent.TryGetValue(name, out var styles))
            {
                for (int i = 0, e = styles.Count; i < e; ++i)
                {
                    var style = styles[i];

                    // A requested context with flags A|B matches a style tagged B alone, because
                    // the bitwise AND is nonzero.
                    if ((style.context & context) != 0)
                    {
                        return style;
                    }
                }

                return CreateDefaultStyle();
            }
            else
            {
                return CreateDefaultStyle();
            }
        }

        public void AddSoundStyle(string name, SoundStyleDescription description)
        {
            if (!soundStyleContent.TryGetValue(name, out var styles))
            {
                styles = new List<SoundStyleDescription>();
                soundStyleContent.Add(name, styles);
            }

            styles.Add(description);
        }

        public SoundStyleDescription GetSoundStyle(string name, StylesheetContext context)
        {
            if (soundStyleContent.TryGetValue(name, out var styles))
            {
                for (int i = 0, e = styles.Count; i < e; ++i)
                {
                    var style = styles[i];

                    if ((style.context & context) != 0)
                    {
                        return style;
                    }
                }

                // Callers must handle null, since no default sound style exists, unlike GetStyle.
                return null;
            }
            else
            {
                return null;
            }
        }
    }
}
