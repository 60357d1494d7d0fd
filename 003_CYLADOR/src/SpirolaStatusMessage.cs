/*
 * Carries a running flag, a participant ID to load and whether that load request was accepted,
 * travelling over TCP through the base class's formatter and binder.
 */
using System;

using CYLADOR;

namespace CYLADOR
{
    /// <summary>
    /// BinaryFormatter needs this attribute on the class itself, because SerializableAttribute is
    /// not inherited from the base class.
    /// </summary>
    [Serializable]
    public class SpirolaStatusMessage : SentReceivedMessage
    {
        public bool SpirolaIsRunning
        {
            get { return _spirolaIsRunning; }
            set { _spirolaIsRunning = value; }
        }
        public string IdOfParticipantToLoad
        {
            get { return _idOfParticipantToLoad; }
            set { _idOfParticipantToLoad = value; }
        }
        public bool LoadParticipantRequestAccepted
        {
            get { return _loadParticipantRequestAccepted; }
            set { _loadParticipantRequestAccepted = value; }
        }
        protected bool _spirolaIsRunning;
        protected string _idOfParticipantToLoad;
        protected bool _loadParticipantRequestAccepted;
    }
}
