/*
 * Per-control registry of named handlers that raises events by bubbling. Raise calls the handler
 * registered under the name on the sending control, then on each parent in turn, always passing
 * the original sender. It stops after the root, or once the event is marked handled.
 */
using System.Collections.Generic;

namespace Monster.Engine.UI
{
    public class UIEventSystem
    {
        private readonly UIManager manager;
        private readonly UIControl sender;
        private readonly Dictionary<string, UIEventHandler> handlers = new Dictionary<string, UIEventHandler>();

        public UIEventSystem(UIManager manager, UIControl sender)
        {
            this.manager = manager;
            this.sender = sender;
        }

        public bool Raise(string name, InputState input = null, bool isActionPerformed = false)
        {
            // A null input falls back to the manager's current input.
            var eventArgs = new UIEventArgs
            {
                eventName = name,
                input = input ?? manager.Input,
                isActionPerformed = isActionPerformed,
                isEventHandled = false
            };

            UIControl control = sender;

            do
            {
                if (control.Events.handlers.TryGetValue(name, out var handler))
                {
                    handler(sender, eventArgs);
                }

                control = control.Parent;
            }
            while (control != null && !eventArgs.isEventHandled);

            // The result is true whether or not any handler ran.
            return true;
        }

        public void AddListener(string name, UIEventHandler handler)
        {
            if (!handlers.ContainsKey(name))
            {
                // Handlers for one name combine into a multicast delegate, called in the order
                // they were added.
                handlers[name] = handler;
            }
            else
            {
                handlers[name] += handler;
            }
        }

        public void RemoveListener(string name, UIEventHandler handler)
        {
            if (handlers.ContainsKey(name))
            {
                handlers[name] -= handler;

                // Removing the last handler drops the name, so lookups never see a null delegate.
                if (handlers[name] == null)
                {
                    handlers.Remove(name);
                }
            }
        }
    }
}
