/*
 * Abstract base for checkpoint objects. Subclasses supply the spawn position and the continue and
 * start actions. The base class checks whether a gate checkpoint matches the overworld's last
 * level and gate, and wraps checkpoint saving.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Overworld;

namespace Monster.Gameplay.Objects.BaseObjects
{
    public abstract class Checkpoint : GameObject
    {
        protected string nextLevel = "";
        protected uint id;
        protected bool isGateCheckpoint;
        protected uint entrancePreference;

        protected Checkpoint(uint interfaces) : base(interfaces)
        {
        }

        /// <summary>
        /// The position the player will spawn after they continue from this checkpoint
        /// </summary>
        public abstract Vector2 SpawnPosition { get; }
        
        /// <summary>
        /// Called when the player continues from this checkpoint
        /// </summary>
        public abstract void ContinueFromMe();
        public abstract void StartFromMe();
        
        /// <summary>
        /// All three conditions must hold: this is a gate checkpoint, nextLevel equals LastLevel,
        /// and GateIndex is either 0, which accepts any id, or equal to id. For example, GateIndex
        /// 3 matches only id 3.
        /// </summary>
        public bool IsCheckpointActivatedOnStart(OverworldState overworld)
        {
            return isGateCheckpoint && nextLevel.Equals(overworld.LastLevel) &&
                   (overworld.GateIndex == 0 || id == overworld.GateIndex);
        }

        /// <summary>
        /// Returns true without saving when the game is not a GameWorld; otherwise it returns the
        /// save system's result.
        /// </summary>
        public static bool Save(GameSystem game, bool saveBackup = false)
        {
            if (!(game is GameWorld world))
                return true;
            return game.Engine.Save.SaveCheckpoint(world, saveBackup);
        }
    }
}
