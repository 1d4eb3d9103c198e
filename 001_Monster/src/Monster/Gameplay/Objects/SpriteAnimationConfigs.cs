/*
 * Builds multi-part sprite animations in which each part is drawn from its own spritesheet entry
 * named after the sprite and that part. CreateAnimationBackbone makes a multichannel AnimationNode
 * with one empty skin per part and records it. Setup later fills every recorded node's frames from
 * a spritesheet, so nodes must be created before Setup runs.
 */
using System.Collections.Generic;
using Monster.Animation;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Gameplay.Objects
{
    public abstract class SpriteAnimationSkinConfig
    {
        /// <summary>
        /// One slot per skin, filled by subclasses; Count and the indexer read it directly.
        /// </summary>
        protected readonly string[] sprites;

        protected SpriteAnimationSkinConfig(int skins)
        {
            sprites = new string[skins];
        }

        public int Count => sprites.Length;

        public string this[int i] => sprites[i];
    }

    public abstract class SpriteAnimationPartsConfig
    {
        public readonly string[] parts;

        public SpriteAnimationPartsConfig(string[] parts)
        {
            this.parts = parts;
        }
    }

    public class MutableSpriteAnimation
    {
        public readonly string[] spriteNames;

        public float duration = 0f;
        private readonly uint flags;
        /// <summary>
        /// Every node handed out by CreateAnimationBackbone, kept so Setup can fill them later.
        /// </summary>
        private readonly List<AnimationNode> nodes = new List<AnimationNode>();
        
        public MutableSpriteAnimation(string spriteName, SpriteAnimationPartsConfig partsConfig, uint flags)
        {
            string[] parts = partsConfig.parts;
            spriteNames = new string[parts.Length];
            for (int i = 0; i < spriteNames.Length; i++)
            {
                // For example, sprite "hero" with parts {"head", "body"} gives "hero_head" and
                // "hero_body".
                spriteNames[i] = spriteName + "_" + parts[i];
            }

            this.flags = flags;
        }

        public void Setup(EngineSystem engine, Spritesheet spritesheet)
        {
            for (int i = 0, n = nodes.Count; i < n; i++)
            {
                AnimationNode node = nodes[i];
                // Only the first part's name is checked; when it exists, the other parts are read
                // without a check and the node takes its duration from the first part.
                if (spritesheet.ContainsTexture(spriteNames[0]))
                {
                    node.SetDuration(spritesheet[spriteNames[0]].duration);
                    for (int parts = 0; parts < spriteNames.Length; parts++)
                    {
                        node.SetSkinFrames(parts, spritesheet[spriteNames[parts]]);
                    }
                }
                else
                {
                    // Missing sprite: duration 1 and null frames on every part channel.
                    node.SetDuration(1);
                    for (int parts = 0; parts < spriteNames.Length; parts++)
                    {
                        node.SetSkinFrames(parts, null);
                    }
                }
            }
        }

        public AnimationNode CreateAnimationBackbone(GameSystem game)
        {
            AnimationNode node = new AnimationNode(game, Microsoft.Xna.Framework.Color.White, 0f, flags, false, false)
            {
                isMultichannel = true,
            };
            
            for (int i = 0; i < spriteNames.Length; i++)
            {
                // One empty skin per part, so the skin indices Setup passes to SetSkinFrames line
                // up with spriteNames.
                node.AddFramelessSkin(null, null);
            }

            // Nodes created after Setup stay frameless until Setup runs again.
            nodes.Add(node);
            return node;
        }
    }
}
