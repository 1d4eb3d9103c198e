/*
 * Cycles through up to four stored values on a fixed period and ignores incoming signals. Each
 * time the frame counter reaches maxFrames, it hands the current entry to SetState, advances the
 * index with wrap-around and resets the counter.
 */
using Monster.SaveState;
using System;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Sequencer : CircuitNode
    {
        int currentState;
        int maxFrames;
        int frames;
        float[] states;

        public Sequencer()
        {

        }

        public Sequencer Initialize(int maxFrames, int maxStates, float s1, float s2, float s3, float s4)
        {
            // Values beyond the fourth are dropped; s2 to s4 are stored only when maxStates covers
            // their slot.
            this.states = new float[Math.Min(4, maxStates)];
            this.currentState = 0;
            if (maxStates >= 1) states[0] = s1;
            if (maxStates >= 2) states[1] = s2;
            if (maxStates >= 3) states[2] = s3;
            if (maxStates >= 4) states[3] = s4;
            this.maxFrames = maxFrames;
            // Starting frames at maxFrames makes the first Update fire at once. With maxFrames 60
            // and three states: s1 on the first Update, s2 60 updates later, then s3, then s1
            // again.
            this.frames = maxFrames;
            return this;
        }

        public override void ReceiveSignal(CircuitNode source)
        {
        }

        public override void Update()
        {
            frames++;
            if (frames >= maxFrames)
            {
                SetState(states[currentState]);
                currentState++;
                if (currentState >= states.Length)
                    currentState = 0;
                frames = 0;
            }
        }

        public class Data : CircuitNodeData<Sequencer>
        {
            public float[] states;
            public int maxFrames;
            public int frames;
            public int currentState;

            /// <summary>
            /// All four fields are written, so a loaded sequencer resumes at the same step and
            /// frame count.
            /// </summary>
            protected override void OnSaveNode(DataInstances instances, Sequencer seq)
            {
                states = seq.states;
                maxFrames = seq.maxFrames;
                frames = seq.frames;
                currentState = seq.currentState;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Sequencer seq)
            {
                seq.states = states;
                seq.maxFrames = maxFrames;
                seq.frames = frames;
                seq.currentState = currentState;
            }
        }
    }
}
