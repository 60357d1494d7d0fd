using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Text;
using System.Threading;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Principal;

using Base_Lib;
using Base_Lib.ExceptionHandling;
using Base_Lib.Settings;

using SPIROLA_Lib;
using SPIROLA_Lib.Settings;
using CYLADOR.SpirolaSettings;

namespace CYLADOR
{
    /// <summary>
    /// Manages the start of <see cref="SpirolaForm"/> objects, each launches as its own process and prevents multiple instances
    /// of itself from starting owing to each instance calling this class at start-up.
    /// </summary>
    public class SpirolaManager : IDisposable
    {
        #region enums

        /// <summary>
        /// The state is None until StartSpirola decides. It becomes ManagerStarted once a listener
        /// is bound, and is always ManagerStarted in MultipleSpirolaInstances mode.
        /// </summary>
        public enum SpirolaManagerStartedState
        {
            None,
            CouldNotObtainResources,
            SpirolaIsAlreadyRunning,
            ManagerStarted,
        }

        public enum SpirolaStartMode
        {
            SingleSpirolaInstance,      // When a Spirola instance is started and there is already a Spirola instance running, the new instance
                                        // will not start; instead it will alert the already running instance of the participant
                                        // to load in the already running instance of Spirola

            MultipleSpirolaInstances    // Allows the user to run multiple Spirola instances.
        };

        #endregion

        #region Delegates

        private delegate void MethodDelegate();
        private delegate bool BoolMethodDelegate();

        #endregion

        #region Member variables, constants, properties

        /// <summary>
        /// The range is inclusive at both ends. It bounds the saved port, the ports scanned and the
        /// port chosen.
        /// </summary>
        protected const int PortNum_Min = 1400;
        protected const int PortNum_Max = 65000;
        /// <summary>
        /// Every copy must use this same name, or the copies will not exclude each other during
        /// start-up.
        /// </summary>
        protected const string MutexName = "SPIROLA_634154821183629833";
        protected const string LastUsedLocalEndpointRegistryPath = "Software\\SPIROLA\\SpirolaManager\\LocalEndPoint";
        protected const string SpirolaStartedRegistryPath = "Software\\SPIROLA\\SpirolaManager\\SpirolaStarted";
        protected Thread _managerThread;
        protected bool _terminateRequested = false;
        protected static SpirolaManager _spirolaManagerInstance = null;
        protected SpirolaManagerStartedState _startedState;
        protected SpirolaStartMode _startMode;
        protected bool _disposeWasCalled = false;

        protected IPEndPoint _localEndPoint;  // Local TCP endpoint on which a local TCP server listens for connections
        protected static SpirolaManager SpirolaManagerInstance
        {
            get { return SpirolaManager._spirolaManagerInstance; }
        }
        protected Mutex _mutex;
        protected TcpListener _tcpListener;
        protected object _tcpClientThreadSynchObj = new object();
        public SpirolaManagerStartedState StartedState { get { return _startedState; } }
        public SpirolaStartMode StartMode { get { return _startMode; } }
        #endregion

        #region Constructors, destructor

        public SpirolaManager(SpirolaStartMode startMode)
        {
            // The static instance is never cleared, not even by Dispose, so a second construction
            // in the same process always throws.
            if (SpirolaManager._spirolaManagerInstance != null)
            {
                throw new Exception(string.Format("Only one instance of '{0}' class can be created!", this.GetType().FullName));
            }
            SpirolaManager._spirolaManagerInstance = this;
            _startMode = startMode;
        }
        /// <summary>
        /// In MultipleSpirolaInstances mode, Dispose returns before GC.SuppressFinalize, so this
        /// finalizer still runs and calls Dispose again, which again returns at once.
        /// </summary>
        ~SpirolaManager()
        {
            this.Dispose();
        }

        #endregion

        #region MethodsIstarted

        protected void LoadSettingsAndStartSpirola()
        {
            // Generate setting and try to apply the value from settings file
            // this is done before any form is created to ensure app has access to the settings
            CYLADOR.SpirolaSettings.Settings settings = new CYLADOR.SpirolaSettings.Settings();

            // Settings are loaded before the form is created so the form can read them during
            // construction.
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(settings, true);

            SpirolaForm spirolaForm = SpirolaForm.GetInstance();

            Application.Run(spirolaForm);
        }

        protected void ObtainMutex(int maxNumOfMillisecondsToWait)
        {
            lock (this)
            {
                bool mutexWasCreated;
                // When the mutex is newly created, this thread already owns it. Only when it
                // existed already does WaitOne run, because of the short-circuit below.
                this._mutex = new Mutex(true, MutexName, out mutexWasCreated);

                if (!mutexWasCreated && !this._mutex.WaitOne(maxNumOfMillisecondsToWait))
                {
                    throw new Exception(string.Format("SPIROLA could not obtain {0} object named '{1}'", typeof(Mutex).FullName, MutexName));
                }
            }
        }

        /// <summary>
        /// A mutex can only be released by the thread that obtained it. StartSpirola and Dispose
        /// each obtain and release within the same call, which keeps that pairing.
        /// </summary>
        protected void ReleaseMutex()
        {
            // The attempt to release the mutex might fail either because the current process never obtained the mutex or because the
            // current process obtained the mutex but the obtaining thread is not the same with the thread that calls this method.
            // We will not advertise the failure.
            lock (this)
            {
                if (_mutex != null)
                {
                    try
                    {
                        _mutex.ReleaseMutex();
                    }
                    catch (Exception)
                    {
                    }
                    _mutex = null;
                }
            }
        }

        /// <summary>
        /// Starts new <see cref="SpirolaForm"/> object launches as its own process.
        /// </summary>
        /// <remarks>
        /// Tries to detect whether a <see cref="SpirolaForm"/> object emerged from a local TCP server instance
        /// occured at application start-up and handles the situation appropriately if so.
        /// </remarks>
        public void StartSpirola()
        {
            _startedState = SpirolaManagerStartedState.None;

            if (_startMode == SpirolaStartMode.MultipleSpirolaInstances)
            {
                _startedState = SpirolaManagerStartedState.ManagerStarted;
            }
            else
            {
                StartingSpirolaForm startingSpirolaForm = null;

                lock (this)
                {
                    StringBuilder exceptionMessage = new StringBuilder(1000);
                    IPEndPoint lastUsedEndpoint = null;
                    try
                    {
                        int maxNumOfSecondsToWaitForMutex = 30;
                        // The named mutex serialises the probe-then-bind step across processes.
                        // Without it, two copies starting together could both find no running
                        // instance and both open a listener. 30 s is 30000 ms, and a timeout ends
                        // start-up as CouldNotObtainResources.
                        ObtainMutex(1000 * maxNumOfSecondsToWaitForMutex);  // This is mandatory so that the process that obtains and keeps the
                                                                            // mutex will be the sole possesor of a port (as the TCP server port
                                                                            // differs from process to process), so that the checks will be properly served by processes that don't
                                                                            // obtain the mutex.

                        if (startingSpirolaForm != null)
                        {
                            startingSpirolaForm.Close();
                        }

                        // We need to obtain set the TCP/IP end point on which to wait for requests from other Spirola instances
                        // to load a particular participant in this instance of Spirola
                        _localEndPoint = new IPEndPoint(IPAddress.Loopback, PortNum_Min);  // default - use the absolute minimum port number within the range

                        string registryValue = Registry.CurrentUser.GetValue(LastUsedLocalEndpointRegistryPath, string.Empty).ToString();
                        if (!string.IsNullOrEmpty(registryValue))
                        {
                            string[] parts1 = registryValue.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            if (parts1.Length >= 2)
                            {
                                string strIPPart = parts1[0];
                                string strPortPart = parts1[1];

                                int lastUsedListeningPort;
                                bool lastUsedListeningPortWasSet = int.TryParse(strPortPart, out lastUsedListeningPort);
                                // A port outside [1400, 65000] is ignored and the default kept.
                                if (!string.IsNullOrEmpty(strIPPart) && !string.IsNullOrEmpty(strPortPart) &&
                                    lastUsedListeningPortWasSet && lastUsedListeningPort >= PortNum_Min && lastUsedListeningPort <= PortNum_Max)
                                {
                                    try
                                    {
                                        string[] parts = strIPPart.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                        // IPAddress accepts only 4 or 16 bytes. Another count, or
                                        // a part that is not a number from 0 to 255, throws here
                                        // and is swallowed, keeping the default endpoint.
                                        byte[] ipBytes = new byte[parts.Length];
                                        for (int k = 0; k < parts.Length; k++)
                                        {
                                            ipBytes[k] = byte.Parse(parts[k]);
                                        }
                                        IPAddress lastUsedListeningIPAddress = new IPAddress(ipBytes);
                                        lastUsedEndpoint = new IPEndPoint(lastUsedListeningIPAddress, lastUsedListeningPort);
                                        _localEndPoint = new IPEndPoint(IPAddress.IsLoopback(lastUsedEndpoint.Address) ? lastUsedEndpoint.Address : IPAddress.Loopback,
                                                                        lastUsedEndpoint.Port);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }

                        // check if there are other Spirola instances already running
                        bool partLoadRequestAccepted;
                        // The return below still runs the finally block, which releases the mutex.
                        // It also skips LoadSettingsAndStartSpirola, so this copy opens no window.
                        if (IsOtherSpirolaInstanceRunning(null, out partLoadRequestAccepted))
                        {
                            _startedState = SpirolaManagerStartedState.SpirolaIsAlreadyRunning;
                            return;
                        }

                        // set the TCP/IP port on which to wait for requests from other Spirola instances
                        // to load a particular participant in this instance of Spirola;
                        // Iterate all TCP listeners and look for available from and to ports in the range [PortNum_Min, PortNum_Max]:
                        IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
                        IPEndPoint[] ipEndPointsArr = ipGlobalProperties.GetActiveTcpListeners();  // IP listeners are advertised as IPEndPoint objects
                        int maxUsedPortNum = -1;
                        int availableFromPortNum = -1 ;
                        int availableToPortNum = _localEndPoint.Port;
                        if (ipEndPointsArr != null && ipEndPointsArr.Length > 0)
                        {
                            List<int> usedPorts = new List<int>(ipEndPointsArr.Length);
                            foreach (IPEndPoint ipEndPoint in ipEndPointsArr)
                            {
                                int portNum = ipEndPoint.Port;
                                if (portNum >= PortNum_Min && portNum <= PortNum_Max)
                                {
                                    usedPorts.Add(portNum);
                                    if (portNum == availableToPortNum)
                                    {
                                        availableToPortNum = -1;
                                    }
                                }
                            }

                            // The preferred port is taken, so look for the lowest gap above 1400
                            // among the listening ports in range. Example: used [1400, 1500] gives
                            // 1401. Used [1401] alone has no gap, so 1402 is chosen from the
                            // maximum below. Port 1400 itself is never picked by the gap search,
                            // because the candidate starts there.
                            if (availableToPortNum == -1)
                            {
                                usedPorts.Sort();
                                int availableFromPortNumCandidate = PortNum_Min;
                                foreach (int portNum in usedPorts)
                                {
                                    if (portNum > maxUsedPortNum)
                                    {
                                        maxUsedPortNum = portNum;
                                    }

                                    if (portNum - availableFromPortNumCandidate > 1)
                                    {
                                        if (availableFromPortNum == -1)
                                        {
                                            availableFromPortNum = availableFromPortNumCandidate + 1;
                                        }
                                        if (availableToPortNum < 0)
                                        {
                                            // Inside this branch availableToPortNum is always
                                            // negative, so the first gap ends the scan and
                                            // maxUsedPortNum only covers ports up to that gap.
                                            break;
                                        }
                                    }

                                    availableFromPortNumCandidate = portNum;
                                }
                            }
                        }
                        // With no gap, take the port after the highest used one. When that highest
                        // port is already 65000, nothing is assigned and the check below throws.
                        if (availableToPortNum < 0)
                        {
                            if (availableFromPortNum != -1)
                            {
                                availableToPortNum = availableFromPortNum;
                            }
                            else
                            {
                                if (maxUsedPortNum == -1)
                                {
                                    availableToPortNum = PortNum_Min;
                                }
                                else if (maxUsedPortNum < PortNum_Max)
                                {
                                    availableToPortNum = maxUsedPortNum + 1;
                                }
                            }
                        }
                        if (availableToPortNum < PortNum_Min)
                        {
                            throw new Exception(string.Format("Spirola could not obtain any TCP/IP port number on which to start a server socket within the range of port numbers {0} and {1}.", PortNum_Min, PortNum_Max));
                        }
                        // The port was free only in the listener snapshot taken above. If another
                        // process binds it first, Start throws, the exception is rethrown and
                        // start-up ends as CouldNotObtainResources.
                        _localEndPoint = new IPEndPoint(_localEndPoint.Address, availableToPortNum);


                        List<IPEndPoint> possibleListeningEndpoints = new List<IPEndPoint>(10);

                        // Start our local TCP listener on the loopback listening endpoint:
                        if (!IPAddress.IsLoopback(_localEndPoint.Address))
                        {
                            possibleListeningEndpoints.Add(new IPEndPoint(IPAddress.Loopback, _localEndPoint.Port));
                        }
                        else
                        {
                            possibleListeningEndpoints.Add(_localEndPoint);
                        }
                        Exception lastTcpListenerException = null;
                        // If every endpoint fails to bind, the first failure is the one rethrown.
                        foreach (IPEndPoint possibleListeningEndpoint in possibleListeningEndpoints)
                        {
                            try
                            {
                                _tcpListener = new TcpListener(possibleListeningEndpoint);
                                _tcpListener.Start();
                                _localEndPoint = possibleListeningEndpoint;
                                lastTcpListenerException = null;
                                break;
                            }
                            catch (Exception ex)
                            {
                                if (lastTcpListenerException == null)
                                {
                                    lastTcpListenerException = ex;
                                }
                            }
                        }
                        if (lastTcpListenerException != null)
                        {
                            throw lastTcpListenerException;
                        }


                        //---------------------------------------------------------
                        // At this moment we are confident that the start of Spirola will succeed
                        _startedState = SpirolaManagerStartedState.ManagerStarted;
                        // The flag is set to "1" only once the listener is bound. Later copies
                        // skip the network probe entirely while it reads as not running.
                        SetSpirolaStartedStoppedRegValue(true);  // true - start

                        // Write down the last used endpoint (port + IP) for further use
                        if (!_localEndPoint.Equals(lastUsedEndpoint))  // save CPU time if no change is necessary
                        {
                            // The output is written in the same dotted "a.b.c.d:port" form that
                            // the parser above splits on ":" and ".".
                            byte[] addrBytes = _localEndPoint.Address.GetAddressBytes();
                            StringBuilder sb = new StringBuilder(100);
                            for (int i = 0; i < addrBytes.Length; i++)
                            {
                                if (i > 0)
                                {
                                    sb.Append(".");
                                }
                                sb.Append(addrBytes[i].ToString());
                            }
                            sb.Append(":");
                            sb.Append(_localEndPoint.Port);
                            Registry.CurrentUser.SetValue(LastUsedLocalEndpointRegistryPath, sb.ToString(), RegistryValueKind.String);
                        }

                        // The thread is only created here. It is started after the lock and mutex
                        // are released, and only when the state is ManagerStarted.
                        _managerThread = new Thread(StartTcpListenerThread);
                        _managerThread.IsBackground = true;
                    }
                    catch (Exception ex)
                    {
                        // A failure at any step, including the mutex timeout, ends as
                        // CouldNotObtainResources unless the running copy was already detected.
                        if (_startedState != SpirolaManagerStartedState.SpirolaIsAlreadyRunning)
                        {
                            _startedState = SpirolaManagerStartedState.CouldNotObtainResources;
                        }
                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            exceptionMessage.Append(ex.Message);
                        }
                        if (ex.InnerException != null && !object.ReferenceEquals(ex.InnerException, ex))
                        {
                            exceptionMessage.Append(Environment.NewLine);
                            exceptionMessage.Append(Environment.NewLine);
                            exceptionMessage.Append(ex.InnerException.Message);
                        }
                    }
                    finally
                    {
                        if (startingSpirolaForm != null)
                        {
                            startingSpirolaForm.Close();
                        }
                        // The mutex is released on every path, so it is held only during the
                        // check-and-bind step. After that, the bound listener and the registry
                        // flag are what mark this copy as running.
                        ReleaseMutex();
                        if (exceptionMessage.Length > 0)
                        {
                            string errorDetails = string.Format("SPIROLA could not obtain some resources.{0}Error details:{0}{1}", Environment.NewLine, exceptionMessage.ToString());
                        }
                    }
                    // On failure the method returns without opening the main window.
                    if (exceptionMessage.Length > 0)
                    {
                        return;
                    }
                }
                if (this.StartedState == SpirolaManagerStartedState.ManagerStarted)
                {
                    _managerThread.Start();
                }

            }
            // Application.Run blocks until the main form closes. In MultipleSpirolaInstances mode
            // this is reached without any mutex, listener or registry work.
            LoadSettingsAndStartSpirola();
        }

        protected void SetSpirolaStartedStoppedRegValue(bool spirolaStarted)
        {
            Registry.CurrentUser.SetValue(SpirolaStartedRegistryPath, spirolaStarted ? "1" : "0", RegistryValueKind.DWord);
        }
        protected bool GetSpirolaStartedStateFromRegistry()
        {
            // A missing value defaults to "0", meaning not running. The value is parsed from its
            // text form, and anything other than 1 counts as not running.
            string strSpirolaIsRunning = Registry.CurrentUser.GetValue(SpirolaStartedRegistryPath, "0").ToString();
            if (int.TryParse(strSpirolaIsRunning, out int result))
            {
                if (result == 1)
                {
                    return true;
                }
            }
            return false;
        }

        public void OnSpirolaFormLoad()
        {
            lock (this)
            {
                // If this pulse happens before the listener thread enters Monitor.Wait, it is lost
                // and that thread starts accepting after the 5 s timeout instead.
                Monitor.PulseAll(this);
            }
        }

        /// <summary>
        /// Waits until the first <see cref="SpirolaForm"/> has been loaded (or for at most 5 seconds) and then accepts
        /// connections from subsequently started Spirola instances, serving each of them on its own background thread.
        /// </summary>
        /// <param name="obj">Unused.</param>
        protected void StartTcpListenerThread(Object obj)
        {
            try
            {
                lock (this)
                {
                    // Wait until the first Spirola form had been loaded, and only then
                    // start listening for request from subsequent
                    // spirola instance
                    Monitor.Wait(this, 5 * 1000);  // Wait for a max. period of 5 seconds.
                }

                // The flag is checked only between accepts, so the loop ends only after Stop
                // unblocks the pending accept.
                while (!_terminateRequested)
                {
                    TcpClient tclnt = null;
                    try
                    {
                        tclnt = _tcpListener.AcceptTcpClient();  // waiting for a new connection

                        // Each connection gets its own background thread so that one slow peer
                        // does not hold up later accepts.
                        Thread clientSdReceivThread = new Thread(StartTcpClientThread);
                        clientSdReceivThread.IsBackground = true;
                        clientSdReceivThread.Start(tclnt);
                    }
                    catch (Exception)
                    {
                        // unlikely..., but MUST not let the exception escape the current thread routine - the application
                        // would crash 
                    }
                }
            }
            catch (Exception)
            {
                // unlikely..., but MUST not let the exception escape the current thread routine - the application
                // would crash
            }
        }

        protected void StartTcpClientThread(Object obj)
        {
            try
            {
                TcpClient tclnt = obj as TcpClient;

                SentReceivedMessage request = null;
                SentReceivedMessage response = null;

                request = SentReceivedMessage.ReceiveObjectOverTcpIp(tclnt);
                if (request is SpirolaStatusMessage)
                {
                    SpirolaStatusMessage statusMessage = request as SpirolaStatusMessage;

                    // Any status request gets a running reply. The load request counts as accepted
                    // only when a participant id was sent.
                    statusMessage.SpirolaIsRunning = true;
                    if (!string.IsNullOrEmpty(statusMessage.IdOfParticipantToLoad))
                    {
                        statusMessage.LoadParticipantRequestAccepted = true;
                    }
                    SpirolaForm.GetInstance().OnOtherSpiorlaTriesToStart(statusMessage.IdOfParticipantToLoad);
                    response = statusMessage;
                }
                // A request that is not a SpirolaStatusMessage gets no reply, and the connection
                // is simply closed.
                if (response != null)
                {
                    response.SendObjectOverTcpIp(tclnt);
                }
                tclnt.Close();
            }
            catch (Exception)
            {
                // unlikely..., but MUST not let the exception escape the current thread routine - the application
                // would crash
            }
        }

        protected bool IsOtherSpirolaInstanceRunning(string participantIdToLoad, out bool partLoadRequestAccepted)
        {
            partLoadRequestAccepted = false;

            // A copy that exited without Dispose leaves the flag at "1". The probe then runs, the
            // connect fails, and start-up carries on normally.
            if (!GetSpirolaStartedStateFromRegistry())
            {
                return false;
            }

            SentReceivedMessage message = null;
            SpirolaStatusMessage statusMessage = new SpirolaStatusMessage();
            if (SPIROLA_Lib.Settings.Settings.StartParameters.ParticipantId != string.Empty)
            {
                statusMessage.IdOfParticipantToLoad = SPIROLA_Lib.Settings.Settings.StartParameters.ParticipantId;
            }

            message = statusMessage;

            bool operWasSuccess;
            // Any connect, send or receive failure yields null and counts as no instance running.
            // This includes an unrelated program listening on the saved port.
            SpirolaStatusMessage response = (SendMessageToSpirolaManager(message, out operWasSuccess) as SpirolaStatusMessage);
            if (response != null)
            {
                partLoadRequestAccepted = response.LoadParticipantRequestAccepted;
                return true;
            }
            else
            {
                return false;
            }
        }

        protected SentReceivedMessage SendMessageToSpirolaManager(SentReceivedMessage sentMessage, out bool operWasSuccess)
        {
            SentReceivedMessage responseMessage = null;

            operWasSuccess = false;

            try
            {
                TcpClient tcpClntTemp = new TcpClient();
                tcpClntTemp.Connect(this._localEndPoint);
                sentMessage.SendObjectOverTcpIp(tcpClntTemp);
                responseMessage = SentReceivedMessage.ReceiveObjectOverTcpIp(tcpClntTemp);
                operWasSuccess = true;
                tcpClntTemp.Close();
            }
            catch (Exception)
            {
            }

            return responseMessage;
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            // This mode never takes the mutex, opens a listener or sets the registry flag, so
            // there is nothing to undo.
            if (this._startMode == SpirolaStartMode.MultipleSpirolaInstances)
            {
                return;
            }

            lock (this)
            {
                // Makes Dispose idempotent, since both the finalizer and explicit callers reach
                // it.
                if (_disposeWasCalled)
                {
                    return;
                }
                _disposeWasCalled = true;

                _terminateRequested = true;
                GC.SuppressFinalize(this);

                if (_startedState == SpirolaManagerStartedState.ManagerStarted)
                {
                    try
                    {
                        // The mutex is retaken so that clearing the flag cannot interleave with
                        // another copy's check-and-bind. If it times out after 5 s, the flag stays
                        // "1" and later starts just probe and fall through.
                        ObtainMutex(5000);  // wait for a max. period of 5 seconds
                        SetSpirolaStartedStoppedRegValue(false);  // false - stop
                    }
                    catch (Exception)
                    {
                        // The mutex could not be obtained in time, so we don't need to do anything
                    }
                }

                if (_tcpListener != null)
                {
                    try
                    {
                        // Stopping the listener makes the blocked AcceptTcpClient throw. The
                        // accept loop catches that, sees _terminateRequested and exits.
                        this._tcpListener.Stop();
                    }
                    catch (Exception)
                    {
                    }
                }

                ReleaseMutex();
            }
        }

        #endregion
    }
}
