using System.Collections.Generic;

namespace SPIROLA_Lib.Intervention.Forms.Session
{
    /// <summary>
    /// A window that shows a session's details and re-reads them when they change.
    /// </summary>
    public interface ISessionDetailsModifiedListener
    {
        void SessionDetailsHasBeenModified();
    }

    /// <summary>
    /// The windows told when a session's details change (in the details dialog, or by receiving).
    /// </summary>
    public class SessionDetailsModifiedListeners
    {
        protected List<ISessionDetailsModifiedListener> _listeners = new List<ISessionDetailsModifiedListener>();

        public void AddListener(ISessionDetailsModifiedListener listener)
        {
            _listeners.Add(listener);
        }

        /// <summary>
        /// Tells every listener, the sender included when it is one.
        /// </summary>
        public void SessionDetailsHasBeenModified(object sender)
        {
            foreach (ISessionDetailsModifiedListener listener in _listeners)
                listener.SessionDetailsHasBeenModified();
        }
    }
}
