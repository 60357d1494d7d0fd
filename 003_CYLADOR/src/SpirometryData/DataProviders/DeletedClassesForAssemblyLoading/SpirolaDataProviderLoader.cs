/*
 * Loads a data-provider assembly into a separate AppDomain, checks it and reports why it failed.
 * The constructor derives every path from the given file: a dedicated directory under the
 * providers home directory named from the file name and its last write time, the assembly copy and
 * app.config inside it, the home-directory copy and the expected provider type name.
 * LoadSpirolaDataProviderFromAssembly copies files, calls CreateDomainAndDataProvider, validates
 * ProviderName and calls Init, recording failures rather than throwing. A static map keyed by each
 * loader's GUID Key, which is also the domain's friendly name, lets the static resolve and unload
 * handlers find the loader.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;

using Base_Lib;
using Base_Lib.ExceptionHandling;
using SpirolaDataProviderBase;
using _s = Base_Lib.Settings.Settings;
using _settings = CYLADOR.SpirolaSettings.Settings;
using _HelperFxns = Base_Lib.HelperFunctions;
using SpirolaException_NoErrorMessage = Base_Lib.ExceptionHandling.NorvovikException_NoErrorMessage;


namespace CYLADOR.SpirometryData.DataProviders.DeletedClassesForAssemblyLoading
{
    /// <summary>
    /// Deriving from MarshalByRefObject means the instance stored in the child domain with SetData
    /// is reached there through a proxy to this object rather than as a copy.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Serializable]
    public class SpirolaDataProviderLoader : MarshalByRefObject
    {


        /// <summary>
        /// A new GUID string per loader; it becomes the child domain's friendly name and
        /// application name and the key in the static loader map, which is how OnAppDomainUnloaded
        /// finds the entry to remove.
        /// </summary>
        protected string _key = Guid.NewGuid().ToString();
        public string Key { get { return _key; } }


        /// <summary>
        /// Never throws: any failure, including a missing file, is stored in
        /// _assemblyLoadException, and a missing file also leaves the FileInfo null so every later
        /// load returns null at once.
        /// </summary>
        public SpirolaDataProviderLoader(string loadedAssemblyFilePath)
        {
            try
            {
                _originallyLoadedAssemblyFilePath = loadedAssemblyFilePath;
                _originallyLoadedAssemblyFileInfo = new FileInfo(loadedAssemblyFilePath);
                if (!_originallyLoadedAssemblyFileInfo.Exists)
                {
                    _assemblyLoadException = new Exception(string.Format("File '{0}' does not exist!", Path.GetFileName(loadedAssemblyFilePath)));
                    _originallyLoadedAssemblyFileInfo = null;
                    return;
                }
                string tmpAssemblyFileName = _originallyLoadedAssemblyFileInfo.Name;
                // All derived paths sit under the providers home directory taken from the current
                // settings.
                string possibleProvidersDir = _settings.CurrSettings.DbSettings.SpirolaDataProviders.ProvidersHomeDirectory;
                _assemblyFilePathInProvidersHomeDir = Path.Combine(possibleProvidersDir, tmpAssemblyFileName);

                // The dedicated directory name is the file name, underscore, year, two-digit month
                // and day, underscore, two-digit hour, minute and second, underscore, three-digit
                // millisecond of the last write time; month 3 appends 03, millisecond 7 appends
                // 007 and millisecond 45 appends 045. A file with a new write time therefore maps
                // to a new directory.
                DateTime tmpLastWriteTime = _originallyLoadedAssemblyFileInfo.LastWriteTime;
                StringBuilder possibleProviderSubDir = new StringBuilder(1000);
                possibleProviderSubDir.Append(Path.GetFileNameWithoutExtension(tmpAssemblyFileName));
                possibleProviderSubDir.Append("_");
                possibleProviderSubDir.Append(tmpLastWriteTime.Year.ToString());
                const int numOfNumbersToAdd = 5;
                // Six passes: passes 0 to 4 pick month, day, hour, minute and second and pad them
                // to two digits, with pass 2 first adding a separator, and pass 5 adds a separator
                // and the millisecond padded to three digits.
                for (int i = 0; i <= numOfNumbersToAdd; i++)
                {
                    int tmpInt;
                    if (i < numOfNumbersToAdd)
                    {
                        if (i == 0)
                        {
                            tmpInt = tmpLastWriteTime.Month;
                        }
                        else if (i == 1)
                        {
                            tmpInt = tmpLastWriteTime.Day;
                        }
                        else if (i == 2)
                        {
                            possibleProviderSubDir.Append("_");
                            tmpInt = tmpLastWriteTime.Hour;
                        }
                        else if (i == 3)
                        {
                            tmpInt = tmpLastWriteTime.Minute;
                        }
                        else
                        {
                            tmpInt = tmpLastWriteTime.Second;
                        }

                        if (tmpInt < 10)
                        {
                            possibleProviderSubDir.Append("0");
                        }
                    }
                    else
                    {
                        possibleProviderSubDir.Append("_");
                        tmpInt = tmpLastWriteTime.Millisecond;

                        if( tmpInt < 10)
                        {
                            possibleProviderSubDir.Append("00");
                        }
                        else if (tmpInt < 100)
                        {
                            possibleProviderSubDir.Append("0");
                        }
                    }
                    possibleProviderSubDir.Append(tmpInt);
                }
                _dedicatedDirPath = Path.Combine(possibleProvidersDir, possibleProviderSubDir.ToString());
                
                _assemblyFilePathInDedicatedDir = Path.Combine(_dedicatedDirPath, tmpAssemblyFileName);


                _appConfigFilePath = Path.Combine(_dedicatedDirPath, "app.config");
                // The provider class is expected under a fixed namespace built from the file name,
                // so Foo.dll must contain Foo.SpirolaDataProvider.Provider;
                // CreateDomainAndDataProvider instantiates exactly this name.
                _dataProviderTypeFullName = string.Format("{0}.SpirolaDataProvider.Provider", Path.GetFileNameWithoutExtension(tmpAssemblyFileName));
            }
            catch( Exception e)
            {
                // Exceptions from settings or path handling are kept here, and any path not yet
                // derived stays null.
                _assemblyLoadException = e;
            }
        }


        public FileInfo OriginallyLoadedAssemblyFileInfo
        { get { return _originallyLoadedAssemblyFileInfo; } }

        public string DedicatedDirPath
        { get { return _dedicatedDirPath; } }

        public string AssemblyFilePathInProvidersHomeDir
        { get { return _assemblyFilePathInProvidersHomeDir; } }
        
        public string AssemblyFilePathInDedicatedDir
        { get { return _assemblyFilePathInDedicatedDir; } }
        
        public string AppConfigFilePath
        { get { return _appConfigFilePath; } }

        public string AssemblyLoadErrorMessages
        { get { return _assemblyLoadErrorMessages; } }
        
        public Exception AssemblyLoadException
        { get { return _assemblyLoadException; } }
        
        public ISpirolaDataProvider LoadedDataProvider
        { get { return _loadedDataProvider; } }

        public AppDomain LoadedDataProviderDomain
        { get { return _loadedDataProviderDomain; } }


        /// <summary>
        /// Runs a full load and reports validity as the absence of both an error text and an
        /// exception from that attempt.
        /// </summary>
        public bool CheckIfValidSpirolaDataProvider()
        {
            LoadSpirolaDataProviderFromAssembly(false, true);
            return string.IsNullOrEmpty(AssemblyLoadErrorMessages) && AssemblyLoadException == null;
        }

        /// <summary>
        /// Copies into the home directory only when asked and only when needed, then loads like the
        /// home-directory variant.
        /// </summary>
        public ISpirolaDataProvider LoadSpirolaDataProviderFromNonHomeDir(bool copyAssemblyToProvidersHomeDir)
        {
            return LoadSpirolaDataProviderFromAssembly(copyAssemblyToProvidersHomeDir, false);
        }

        public ISpirolaDataProvider LoadSpirolaDataProviderFromHomeDir()
        {
            return LoadSpirolaDataProviderFromAssembly(false, false);
        }

        /// <summary>
        /// Returns null instead of throwing on every failure; the caller reads
        /// AssemblyLoadErrorMessages and AssemblyLoadException for the reason. The string builder
        /// collects one line per failed check, and the finally block merges those lines with any
        /// recorded exception into one message.
        /// </summary>
        protected ISpirolaDataProvider LoadSpirolaDataProviderFromAssembly(bool copyAssemblyToProvidersHomeDir, bool unloadAppDomainAfterAssemblyLoaded)
        {
            Assembly spirolaDataProviderAssembly = null;
            StringBuilder errorMessagesStrBldr = new StringBuilder(2000);
            string tmpOriginalAssemblyFileName = null;
            try
            {                
                // A missing file returns here before the reset below, so the constructor's
                // exception survives and the finally block still formats it into
                // AssemblyLoadErrorMessages.
                if (OriginallyLoadedAssemblyFileInfo == null)
                {
                    return null;
                }

                tmpOriginalAssemblyFileName = OriginallyLoadedAssemblyFileInfo.Name;
                // Results of an earlier attempt are cleared so the properties reflect this call
                // only; clearing the provider and domain also makes CreateDomainAndDataProvider
                // build a new domain and instance.
                _loadedDataProvider = null;
                _loadedDataProviderDomain = null;
                _assemblyLoadException = null;
                _assemblyLoadErrorMessages = null;

                // The dedicated directory must exist before the assembly copy below is written
                // into it.
                DirectoryInfo tmpDedicatedDir = new DirectoryInfo(_dedicatedDirPath);
                if (!tmpDedicatedDir.Exists)
                {
                    tmpDedicatedDir.Create();
                }

                FileInfo tmpProvidersHomeFileInfo = new FileInfo(_assemblyFilePathInProvidersHomeDir);
                if (copyAssemblyToProvidersHomeDir)
                {
                    // Copies when the home copy is missing, or when the source is a different path
                    // (compared case-insensitively) and its last write time differs from the home
                    // copy's; a file loaded from the home directory itself is not copied onto
                    // itself.
                    if (!tmpProvidersHomeFileInfo.Exists ||
                        (string.Compare(OriginallyLoadedAssemblyFileInfo.FullName, _assemblyFilePathInProvidersHomeDir, true) != 0 &&
                        OriginallyLoadedAssemblyFileInfo.LastWriteTime != tmpProvidersHomeFileInfo.LastWriteTime))
                    {
                        OriginallyLoadedAssemblyFileInfo.CopyTo(tmpProvidersHomeFileInfo.FullName, true);
                    }
                }


                FileInfo tmpDedicatedDirFileInfo = new FileInfo(_assemblyFilePathInDedicatedDir);
                // The dedicated copy is rewritten, with overwrite allowed, whenever it is missing
                // or its write time differs from the source's.
                if (!tmpDedicatedDirFileInfo.Exists || _originallyLoadedAssemblyFileInfo.LastWriteTime != tmpDedicatedDirFileInfo.LastWriteTime)
                {
                    _originallyLoadedAssemblyFileInfo.CopyTo(tmpDedicatedDirFileInfo.FullName, true);
                }


                string tmpDataProviderName = null;

                if (_loadedDataProvider != null)
                {
                    tmpDataProviderName = _loadedDataProvider.ProviderName.Trim();
                }
                else
                {
                    Type dataProviderClass = null;
                    string spirolaProviderClassAttributeValue = null;
                    TypeLoader.TypeNameCanBeSetOnAssemblyLoadedEventHandler assemblyLoadedHandler = delegate(object sender, TypeLoader.TypeNameCanBeSetOnAssemblyLoadedEventArgs e)
                    {
                        spirolaDataProviderAssembly = e.LoadedAssembly;
                        // reads the data from AssemblyInfo.cs
                        // [assembly: SpirolaProviderClassAttribute(typeof(Provider), typeof(ISpirolaDataProvider))]
                        spirolaProviderClassAttributeValue = _HelperFxns.GetAssemblyAttributeInfo(_HelperFxns.AssemblyInfoType.SpirolaDataProviderClass, spirolaDataProviderAssembly);
                        if (string.IsNullOrEmpty(spirolaProviderClassAttributeValue))
                        {
                            errorMessagesStrBldr.Append(Environment.NewLine);
                            errorMessagesStrBldr.Append(string.Format("-The assembly attribute '{0}' is missing.", typeof(SpirolaProviderClassAttribute).FullName));
                            throw new SpirolaException_NoErrorMessage();
                        }
                        else
                        {
                            e.ExtractedTypeFullName = spirolaProviderClassAttributeValue;
                            dataProviderClass = spirolaDataProviderAssembly.GetType(e.ExtractedTypeFullName);
                            if (dataProviderClass == null)
                            {
                                errorMessagesStrBldr.Append(Environment.NewLine);
                                errorMessagesStrBldr.Append("-The type '");
                                errorMessagesStrBldr.Append(spirolaProviderClassAttributeValue);
                                errorMessagesStrBldr.Append("' is missing in assembly.");
                                throw new SpirolaException_NoErrorMessage();
                            }

                            Type spirolaDataProviderType = typeof(ISpirolaDataProvider);
                            if (dataProviderClass.GetInterface(spirolaDataProviderType.FullName) == null)
                            {
                                errorMessagesStrBldr.Append(Environment.NewLine);
                                errorMessagesStrBldr.Append("-The type '");
                                errorMessagesStrBldr.Append(spirolaProviderClassAttributeValue);
                                errorMessagesStrBldr.Append("' does not implement the interface '");
                                errorMessagesStrBldr.Append(spirolaDataProviderType.FullName);
                                errorMessagesStrBldr.Append("'.");
                                throw new SpirolaException_NoErrorMessage();
                            }


                            ConstructorInfo constructorInfo = dataProviderClass.GetConstructor(new Type[] { });
                            if (constructorInfo == null)
                            {
                                errorMessagesStrBldr.Append(Environment.NewLine);
                                errorMessagesStrBldr.Append("-The type '");
                                errorMessagesStrBldr.Append(spirolaProviderClassAttributeValue);
                                errorMessagesStrBldr.Append("' should have a constructor which takes no parameters.");
                                throw new SpirolaException_NoErrorMessage();
                            }
                            e.ExtractedTypeFullName = spirolaProviderClassAttributeValue;
                        }
                        return;
                    };

                    TypeLoader tL = new TypeLoader();
                    try
                    {
                        // Throws on any creation failure, with the exception already stored in
                        // _assemblyLoadException; a created object that does not implement
                        // ISpirolaDataProvider comes back as a null provider instead.
                        CreateDomainAndDataProvider(errorMessagesStrBldr);
                        if (_loadedDataProvider == null)
                        {
                            errorMessagesStrBldr.Append(Environment.NewLine);
                            errorMessagesStrBldr.Append("-The type '");
                            errorMessagesStrBldr.Append(tL.ExtractedTypeFullName);
                            errorMessagesStrBldr.Append("' does not implement the interface '");
                            errorMessagesStrBldr.Append(typeof(ISpirolaDataProvider).FullName);
                            errorMessagesStrBldr.Append("'.");
                            return null;
                        }
                        else
                        {
                            dataProviderClass = _loadedDataProvider.GetType();
                        }
                    }
                    catch (Exception x)
                    {
                        // When no check has described the failure yet, a generic explanation is
                        // added and the exception is rethrown so the outer catch records it;
                        // otherwise the stored exception and the text are left for the finally
                        // block.
                        if (errorMessagesStrBldr.Length == 0)
                        {
                            errorMessagesStrBldr.Append(Environment.NewLine);
                            errorMessagesStrBldr.Append("-The type '");
                            errorMessagesStrBldr.Append(tL.ExtractedTypeFullName);
                            errorMessagesStrBldr.Append("' is missing in assembly, or it is not marked with [Serializable] attribute, or the type does not have a constructor which takes no parameters.");
                            throw x;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    

                    // A null or whitespace-only ProviderName counts as empty and fails the load;
                    // for example "  " trims to an empty string.
                    tmpDataProviderName = _loadedDataProvider.ProviderName;
                    if (tmpDataProviderName == null)
                    {
                        tmpDataProviderName = string.Empty;
                    }
                    else
                    {
                        tmpDataProviderName = tmpDataProviderName.Trim();
                    }

                    if (tmpDataProviderName == string.Empty)
                    {
                        errorMessagesStrBldr.Append(Environment.NewLine);
                        errorMessagesStrBldr.Append("-The value of ProviderName property of the object of type '");
                        errorMessagesStrBldr.Append(dataProviderClass.FullName);
                        errorMessagesStrBldr.Append("' is empty.");
                        return null;
                    }
                }

                if (_dedicatedDirPath == null || _appConfigFilePath == null)
                {
                    errorMessagesStrBldr.Append(Environment.NewLine);
                    errorMessagesStrBldr.Append("-Could not create directories and files required by the data provider.");
                    return null;
                }

                // Init receives the dedicated directory and the app.config path inside it, both
                // derived in the constructor.
                _loadedDataProvider.Init(_dedicatedDirPath, _appConfigFilePath);
                return _loadedDataProvider;
            }
            catch (Exception e)
            {
                // SpirolaException_NoErrorMessage marks a failure already described in the string
                // builder, so it is not stored as the load exception.
                if (!(e is SpirolaException_NoErrorMessage))
                {
                    _assemblyLoadException = e;
                }

                return null;
            }
            finally
            {
                // With any text or exception recorded, AssemblyLoadErrorMessages becomes a header,
                // then the file name with the collected lines, then the exception message and its
                // inner message, each block separated by blank lines.
                if (errorMessagesStrBldr.Length > 0 || _assemblyLoadException != null)
                {
                    StringBuilder loadErrorsSB = new StringBuilder(3000);
                    loadErrorsSB.Append("Error: Failed to load the provider from file.");
                    loadErrorsSB.Append(Environment.NewLine);
                    loadErrorsSB.Append("Error Details: ");
                    if(errorMessagesStrBldr.Length > 0)
                    {
                        loadErrorsSB.Append(Environment.NewLine);
                        loadErrorsSB.Append(Environment.NewLine);
                        loadErrorsSB.Append(" The file '");
                        // Falls back to the path given to the constructor when the failure came
                        // before the file name was read.
                        loadErrorsSB.Append(tmpOriginalAssemblyFileName == null ? _originallyLoadedAssemblyFilePath : tmpOriginalAssemblyFileName);
                        loadErrorsSB.Append("' is not a valid spirola data provider assembly: ");
                        loadErrorsSB.Append(errorMessagesStrBldr.ToString());
                    }
                    if (_assemblyLoadException != null)
                    {
                        loadErrorsSB.Append(Environment.NewLine);
                        loadErrorsSB.Append(Environment.NewLine);
                        loadErrorsSB.Append(_assemblyLoadException.Message);

                        if (_assemblyLoadException.InnerException != null &&
                            !string.IsNullOrEmpty(_assemblyLoadException.InnerException.Message))
                        {
                            loadErrorsSB.Append(Environment.NewLine);
                            loadErrorsSB.Append(Environment.NewLine);
                            loadErrorsSB.Append(_assemblyLoadException.InnerException.Message);
                        }
                    }

                    _assemblyLoadErrorMessages = loadErrorsSB.ToString();
                }

                UnloadAppDomain(_loadedDataProviderDomain);
            }
        }

        /// <summary>
        /// Creates the child domain only when none exists, then instantiates the provider type
        /// inside it from the dedicated copy. On failure the exception is stored, the domain is
        /// unloaded and the exception is rethrown to the caller.
        /// </summary>
        protected void CreateDomainAndDataProvider(StringBuilder errorMessagesStrBldr)
        {
            // the data provide dll is already loaded
            if (_loadedDataProvider != null)
            {
                return;
            }

            // load the data provider dll                
            try
            {
                // The assembly name of the dedicated copy is cached so Domain_AssemblyResolve can
                // recognise requests for the provider assembly itself.
                if (_loadedAssemblyName == null)
                {
                    _loadedAssemblyName = AssemblyName.GetAssemblyName(this.AssemblyFilePathInDedicatedDir);
                }
                if (_loadedDataProviderDomain == null)
                {
                    // The domain probes from the executing application's directory, shares the
                    // current configuration file and does not shadow-copy; both its name and its
                    // application name are the loader's Key.
                    AppDomainSetup appDomainInfo = new AppDomainSetup();
                    appDomainInfo.ApplicationName = Key;
                    appDomainInfo.DisallowApplicationBaseProbing = false;
                    appDomainInfo.ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                    appDomainInfo.ApplicationBase = _s.EXECUTING_ASSEMBLY_DIRECTORY_PATH;
                    appDomainInfo.ShadowCopyFiles = "false";
                    // The lock covers the static map and the current-loader field together;
                    // UnloadAllAppDomains and OnAppDomainUnloaded take the same lock.
                    lock (_spirolaDataProviderLoaders)
                    {
                        _loadedDataProviderDomain = AppDomain.CreateDomain(Key, AppDomain.CurrentDomain.Evidence, appDomainInfo);
                        // Stores this loader in the new domain under a fixed key, so
                        // Domain_AssemblyResolve running in that domain can look it up first.
                        _loadedDataProviderDomain.SetData("DataProvidereLoader", this);
                        _currSpirolaDataProviderLoader = this;
                        if (!_spirolaDataProviderLoaders.ContainsKey(Key))
                        {
                            _spirolaDataProviderLoaders.Add(Key, this);
                        }
                    }

                    // DomainUnload removes the map entry, and AssemblyResolve supplies assemblies
                    // the child domain cannot find by probing.
                    _loadedDataProviderDomain.DomainUnload += new EventHandler(AppDomainUnloaded);
                    _loadedDataProviderDomain.AssemblyLoad += new AssemblyLoadEventHandler(Domain_AssemblyLoad);
                    _loadedDataProviderDomain.AssemblyResolve += new ResolveEventHandler(Domain_AssemblyResolve);
                }
                // CreateInstanceFrom loads the dedicated copy by path; the as cast yields null
                // when the object is not an ISpirolaDataProvider, which the caller reports.
                _loadedDataProvider = _loadedDataProviderDomain.CreateInstanceFrom(
                                                                _assemblyFilePathInDedicatedDir, _dataProviderTypeFullName).Unwrap() as ISpirolaDataProvider;


            }
            catch (Exception e)
            {
                _assemblyLoadException = e;


                // A domain created before the failure is unloaded, so a failed attempt does not
                // keep it loaded.
                if (_loadedDataProviderDomain != null)
                {
                    AppDomain.Unload(_loadedDataProviderDomain);
                }
            }

            // Rethrows whatever is stored, so the caller's catch block decides how to report it.
            if (_assemblyLoadException != null)
            {
                throw _assemblyLoadException;
            }
        }

        static void Domain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
        }


        static Assembly Domain_TypeResolve(object sender, ResolveEventArgs args)
        {
            return Domain_AssemblyResolve(sender, args);
        }

        /// <summary>
        /// Reads the whole file into a byte array so the resolver can pass bytes to Assembly.Load
        /// instead of a path; the file is opened read-only with read sharing.
        /// </summary>
        protected static byte[] ReadFile(string filePath)
        {
            FileStream fs = null;
            byte[] buffer = null;
            try
            {
                using (fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                }
            }
            finally
            {
                if (fs != null)
                {
                    try
                    {
                        fs.Close();
                    }
                    catch { }
                }
            }
            return buffer;
        }
        static Assembly Domain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string resolverDllAssemblyFilename = null;
            string[] assemblyInfo = args.Name.Split(new char[] { ',' });
            string assemblyName = null;
            if (assemblyInfo != null && assemblyInfo.Length > 0)
            {
                assemblyName = assemblyInfo[0];
            }
            else
            {
                return null;
            }

            // Use Assembly.Load if the dll has already been loaded into the AppDomain
            SpirolaDataProviderLoader tmpSpirolaDataProviderLoader = AppDomain.CurrentDomain.GetData("DataProvidereLoader") as SpirolaDataProviderLoader;
            // The loader is looked up in the domain's data first, then in the static map by the
            // domain's friendly name, which equals the loader's Key, and last as the most recently
            // created loader.
            if (tmpSpirolaDataProviderLoader == null)
            {
                _spirolaDataProviderLoaders.TryGetValue(AppDomain.CurrentDomain.FriendlyName, out tmpSpirolaDataProviderLoader);
                if (tmpSpirolaDataProviderLoader == null)
                {
                    tmpSpirolaDataProviderLoader = _currSpirolaDataProviderLoader;
                }
            }

            if (tmpSpirolaDataProviderLoader != null && args.Name == tmpSpirolaDataProviderLoader._loadedAssemblyName.FullName)
            {
                resolverDllAssemblyFilename = tmpSpirolaDataProviderLoader.AssemblyFilePathInDedicatedDir;
                return Assembly.Load(ReadFile(resolverDllAssemblyFilename));
            }

            // Probing order is i=0 executable directory .dll, i=1 executable directory .exe, i=2
            // dedicated directory .dll, i=3 dedicated directory .exe; with no loader only the
            // first two are tried, so Foo.dll beside the executable wins over Foo.dll in the
            // dedicated directory.
            int maxDirPathOptions = (tmpSpirolaDataProviderLoader == null ? 1 : 3);
            for (int i = 0; i <= maxDirPathOptions; i++)
            {
                string dirPath = null;
                if (i <= 1)
                {
                    dirPath = _s.EXECUTING_ASSEMBLY_DIRECTORY_PATH;
                }
                else
                {
                    dirPath = tmpSpirolaDataProviderLoader.DedicatedDirPath;
                }

                string maybeAssemblyFileName = null;
                if (i == 0 || i == 2)
                {
                    maybeAssemblyFileName = string.Format("{0}.dll", assemblyName);
                }
                else
                {
                    maybeAssemblyFileName = string.Format("{0}.exe", assemblyName);
                }

                resolverDllAssemblyFilename = Path.Combine(dirPath, maybeAssemblyFileName);

                if (File.Exists(resolverDllAssemblyFilename))
                {
                    try
                    {
                        // A file that fails to load is skipped so the next candidate gets a
                        // chance; null is returned when none loads.
                        return Assembly.Load(ReadFile(resolverDllAssemblyFilename));
                    }
                    catch (Exception) { }
                }
            }
            return null;
        }


        /// <summary>
        /// Attached to each child domain's DomainUnload event; forwards the unloading domain so its
        /// map entry is removed.
        /// </summary>
        protected static void AppDomainUnloaded(object sender, EventArgs e)
        {
            AppDomain appDomain = sender as AppDomain;
            if (appDomain != null)
            {
                OnAppDomainUnloaded(appDomain);
            }
        }

        /// <summary>
        /// Takes a snapshot and clears the map under the lock, then unloads outside it, because
        /// each unload raises DomainUnload, whose handler takes the same lock. Unload failures are
        /// swallowed by UnloadAppDomain.
        /// </summary>
        public static void UnloadAllAppDomains()
        {
            List<SpirolaDataProviderLoader> tmpList = new List<SpirolaDataProviderLoader>(_spirolaDataProviderLoaders.Count);
            lock (_spirolaDataProviderLoaders)
            {
                foreach (KeyValuePair<string, SpirolaDataProviderLoader> v in _spirolaDataProviderLoaders)
                {
                    tmpList.Add(v.Value);
                }
                _spirolaDataProviderLoaders.Clear();
            }

            foreach (SpirolaDataProviderLoader l in tmpList)
            {
                if (l.LoadedDataProviderDomain != null)
                {
                    SpirolaDataProviderLoader.UnloadAppDomain(l.LoadedDataProviderDomain);
                }
            }
        }

        /// <summary>
        /// Swallows every exception, so a null domain or one that is already unloaded or cannot be
        /// unloaded is ignored.
        /// </summary>
        public static void UnloadAppDomain(AppDomain appDomain)
        {
            try
            {
                AppDomain.Unload(appDomain);
            }
            catch { }
        }

        /// <summary>
        /// The domain's friendly name is the loader's Key, set when the domain was created, so it
        /// locates the map entry; a key that is not in the map is ignored.
        /// </summary>
        protected static void OnAppDomainUnloaded(AppDomain appDomain)
        {
            string tmpAppDomainKey;
            lock (_spirolaDataProviderLoaders)
            {
                tmpAppDomainKey = appDomain.FriendlyName;
                if (_spirolaDataProviderLoaders.ContainsKey(tmpAppDomainKey))
                {
                    _spirolaDataProviderLoaders.Remove(tmpAppDomainKey);
                }
            }
        }


        /// <summary>
        /// Path passed to the constructor, kept for error messages even when the file is missing.
        /// </summary>
        protected string _originallyLoadedAssemblyFilePath;
        protected FileInfo _originallyLoadedAssemblyFileInfo;

        /// <summary>
        /// Dedicated directory named from the file name and its write timestamp; it holds the
        /// assembly copy and the app.config path.
        /// </summary>
        protected string _dedicatedDirPath;

        protected string _assemblyFilePathInProvidersHomeDir;
        protected string _assemblyFilePathInDedicatedDir;

        protected string _appConfigFilePath;

        /// <summary>
        /// Provider instance created in the child domain and the domain itself; both are reset at
        /// the start of each load.
        /// </summary>
        protected ISpirolaDataProvider _loadedDataProvider;
        protected AppDomain _loadedDataProviderDomain;

        protected string _dataProviderTypeFullName;
        /// <summary>
        /// AssemblyName read once from the dedicated copy and matched against resolve requests.
        /// </summary>
        protected AssemblyName _loadedAssemblyName;

        /// <summary>
        /// Outcome of the last attempt: the composed message text and the exception, if any.
        /// </summary>
        protected string _assemblyLoadErrorMessages;
        protected Exception _assemblyLoadException;

        /// <summary>
        /// Maps each loader's Key to the loader across all instances; adding, removing and clearing
        /// all lock this dictionary.
        /// </summary>
        protected static Dictionary<string, SpirolaDataProviderLoader> _spirolaDataProviderLoaders = new Dictionary<string,SpirolaDataProviderLoader>(30);
        /// <summary>
        /// Loader that most recently created a domain; the last fallback for
        /// Domain_AssemblyResolve.
        /// </summary>
        protected static SpirolaDataProviderLoader _currSpirolaDataProviderLoader;
    }
}
