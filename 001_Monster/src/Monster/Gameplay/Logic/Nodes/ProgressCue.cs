/*
 * Passes every incoming value straight through, and on the first change of value tells the music
 * state about progress once. canBeUsed is the one-shot flag; it is cleared even when MusicState is
 * null, so the cue is spent either way.
 */
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class ProgressCue : CircuitNode
    {
        bool canBeUsed;
        Monster.Engine.GameSystem system;
        float initState;

        public ProgressCue()
        {

        }

        public ProgressCue Initialize(Monster.Engine.GameSystem system, float initState)
        {
            canBeUsed = true;
            this.system = system;
            this.initState = initState;
            value = initState;
            return this;
        }

        public override void SetState(float value)
        {
            // TestCue must run before value is overwritten, because it compares the new value with
            // the old one.
            TestCue(value);
            this.value = value;
            SendUpdatedValue();
        }

        public override void ReceiveSignal(CircuitNode source)
        {
            var value = source.Value;
            TestCue(value);
            this.value = value;
            SendUpdatedValue();
        }

        private void TestCue(float value)
        {
            // A value equal to the current one never spends the cue, so repeating initState does
            // nothing.
            if (value != this.value && canBeUsed)
            {
                system.MusicState?.NotifyProgress();
                canBeUsed = false;
            }
        }

        public override void Update()
        {
        }

        public class Data : CircuitNodeData<ProgressCue>
        {
            public bool canBeUsed;
            public float initState;

            protected override void OnSaveNode(DataInstances instances, ProgressCue progressCue)
            {
                canBeUsed = progressCue.canBeUsed;
                initState = progressCue.initState;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, ProgressCue progressCue)
            {
                // Initialize sets canBeUsed to true, so the saved flag is restored after it to
                // keep a spent cue spent.
                progressCue.Initialize(game, initState);
                progressCue.canBeUsed = canBeUsed;
            }
        }
    }
}
