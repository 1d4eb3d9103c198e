/*
 * Eases its output toward the last received value instead of jumping to it. Each Update moves the
 * value by speedOn when rising or speedOff when falling, clamps at the target and sends on every
 * step it moves.
 */
using Monster.SaveState;
using System;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Smooth : CircuitNode
    {
        float speedOn;
        float speedOff;
        float target;

        public Smooth()
        {

        }

        /// <summary>
        /// Value and target start equal, so nothing moves or sends until a signal arrives.
        /// </summary>
        public Smooth Initialize(float init, float speedOn, float speedOff)
        {
            this.value = init;
            this.target = init;
            this.speedOn = speedOn;
            this.speedOff = speedOff;
            return this;
        }

        public override void ReceiveSignal(CircuitNode source)
        {
            // Only the target changes here; the output moves during later Updates.
            target = source.Value;
        }

        public override void Update()
        {
            if(value != target)
            {
                // Example: value 0, target 1 and speedOn 0.25 give 0.25, 0.5, 0.75 and 1 over four
                // Updates, then no more sends. A speed of 0 leaves the value where it is in that
                // direction.
                var sign = Math.Sign(target - value);
                if(sign > 0)
                {
                    value += sign * speedOn;
                    if (value > target) value = target;
                }
                else
                {
                    value += sign * speedOff;
                    if (value < target) value = target;
                }
                SendUpdatedValue();
            }
        }

        public class Data : CircuitNodeData<Smooth>
        {
            /// <summary>
            /// Target is not saved; a loaded node takes its saved value as target, so it holds
            /// still until its next input.
            /// </summary>
            public float speedOn;
            public float speedOff;

            protected override void OnSaveNode(DataInstances instances, Smooth smooth)
            {
                speedOn = smooth.speedOn;
                speedOff = smooth.speedOff;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Smooth smooth)
            {
                smooth.speedOn = speedOn;
                smooth.speedOff = speedOff;
                smooth.target = value;
            }
        }
    }
}
