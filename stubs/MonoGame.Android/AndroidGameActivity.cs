// Stand-in for MonoGame's AndroidGameActivity: the activity that hosts a game and owns the view it draws to.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.App;
using Android.Views;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// MonoGame's Android platform puts the game's view into the game's services. The game here is
    /// built on the desktop framework, which has no such view, so the activity lists the services it
    /// provides for the game to add (EngineSystem(object host)).
    /// </summary>
    public class AndroidGameActivity : Activity, IEnumerable<KeyValuePair<Type, object>>
    {
        private readonly View gameView = new View();

        public IEnumerator<KeyValuePair<Type, object>> GetEnumerator()
        {
            yield return new KeyValuePair<Type, object>(typeof(View), gameView);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
