/*
 * Feeds one input into two Threshold nodes at a and b. Output is the And of t1 and the inverted
 * t2, so with a below b it picks out inputs of at least a and below b.
 */
namespace Monster.Gameplay.Logic.Nodes.Compounds
{
    public class WindowTest : Compound
    {
        public WindowTest(Circuit circuit, float a, float b)
        {
            var t1 = circuit.Threshold(a);
            var t2 = circuit.Threshold(b);
            var not = circuit.Not();
            Input = circuit.Or();
            Output = circuit.And();

            Input.ConnectTo(t1, -1);
            Input.ConnectTo(t2, -1);
            t2.ConnectTo(not, -1);
            t1.ConnectTo(Output, -1);
            not.ConnectTo(Output, -1);
        }
    }
}
