/*
 * Base for node groups built inside a Circuit, exposing one entry node and one exit node that
 * subclasses assign.
 */
namespace Monster.Gameplay.Logic.Nodes.Compounds
{
    public abstract class Compound
    {
        public CircuitNode Input
        {
            get;
            protected set;
        }

        public CircuitNode Output
        {
            get;
            protected set;
        }

        protected Compound()
        {

        }
    }
}
