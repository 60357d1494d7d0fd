/*
 * Loads a plug-in assembly from a file path into a newly created AppDomain and creates an object
 * of one of its types there. It returns the object, the domain and the object's assembly. The type
 * name is either passed in or set by a callback. In the callback case, the assembly is first
 * loaded into the calling domain so the AssemblyLoad handler can invoke the callback before the
 * instance is created. While a load runs, static AssemblyLoad and AssemblyResolve handlers on the
 * calling domain find the active loader through a static field and look for missing dependencies
 * beside the plug-in file. Each domain created here is tracked in a static dictionary until its
 * DomainUnload event removes it, and UnloadAllAppDomains unloads whatever remains.
 */
using System;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Base_Lib;


namespace CYLADOR.SpirometryData.DataProviders.DeletedClassesForAssemblyLoading
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets other domains hold a proxy to this loader instead of a
    /// copy, which matters because it is stored in the child domain's data.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.AutoDual)]
    public class TypeLoader : MarshalByRefObject
    {

        #region Nested Declarations
        /// <summary>
        /// Event arguments handed to the type-name callback; the ExtractedTypeFullName setter
        /// writes through to the owning loader, so the callback chooses which type gets created.
        /// </summary>
        public class TypeNameCanBeSetOnAssemblyLoadedEventArgs : AssemblyLoadEventArgs
        {
            #region Data Members
            #region Base Properties
            private TypeLoader _typeLoader;
            #endregion Base Properties
            #endregion Data Members

            public TypeNameCanBeSetOnAssemblyLoadedEventArgs(TypeLoader typeLoader, AssemblyLoadEventArgs assemblyLoadEventArgs)
                : base(assemblyLoadEventArgs.LoadedAssembly)
            {
                this._typeLoader = typeLoader;
            }

            public string ExtractedTypeFullName
            {
                get { return this._typeLoader.ExtractedTypeFullName; }
                // Goes through the loader's protected setter, so the value is trimmed and a blank
                // value becomes null.
                set { this._typeLoader.ExtractedTypeFullName = value; }
            }
        }
        #endregion Nested Declarations

        #region Data Events
        public delegate void TypeNameCanBeSetOnAssemblyLoadedEventHandler(object sender, TypeNameCanBeSetOnAssemblyLoadedEventArgs e);
        #endregion Events

        #region Data Members
        #region Base Properties
        /// <summary>
        /// Callback invoked by Domain_AssemblyLoad when the plug-in assembly itself loads; it is
        /// replaced on every extraction call, and null disables the callback.
        /// </summary>
        public TypeNameCanBeSetOnAssemblyLoadedEventHandler _typeNameCanBeSetOnAssemblyLoaded = null;
        /// <summary>
        /// Serialises extraction calls made on this instance; callers on other instances are not
        /// blocked by it.
        /// </summary>
        protected object _extractTypeLockObj = new object();

        protected string _loadedAssemblyPath = null;
        protected string _extractedTypeFullName = null;

        protected AssemblyName _loadedAssemblyName = null;
        #endregion Base Properties

        #region Properties
        public string LoadedAssemblyPath
        {
            get
            {
                return this._loadedAssemblyPath;
            }
            protected set
            {
                this._loadedAssemblyPath = TrimValue(value);
            }
        }

        public AssemblyName LoadedAssemblyName
        {
            get
            {
                return this._loadedAssemblyName;
            }
        }

        public string ExtractedTypeFullName
        {
            get
            {
                return this._extractedTypeFullName;
            }
            protected set
            {
                this._extractedTypeFullName = TrimValue(value);
            }
        }
        #endregion Properties

        #region Utilities
        /// <summary>
        /// Normalises text so that null and whitespace-only input both become null, e.g. "  Foo.Bar
        /// " gives "Foo.Bar" and "   " gives null; the null checks elsewhere rely on this.
        /// </summary>
        protected static string TrimValue(string value)
        {
            if (value != null)
            {
                string trimmedVal = value.Trim();
                if (trimmedVal == String.Empty)
                {
                    return null;
                }
                return trimmedVal;
            }
            return null;
        }
        #endregion Utilities
        #endregion Data Members

        /// <summary>
        /// Overload for callers that know the type name only after the assembly loads; the callback
        /// must set it through the event arguments.
        /// </summary>
        public object ExtractTypeFromAssemblyAndCreateObject(string loadedAssemblyPath, TypeNameCanBeSetOnAssemblyLoadedEventHandler typeNameCanBeSetOnAssemblyLoaded,
           out AppDomain appDomain, out Assembly loadedAssembly)
        {
            return this.ExtractTypeFromAssemblyAndCreateObject(loadedAssemblyPath, typeNameCanBeSetOnAssemblyLoaded, null, out appDomain, out loadedAssembly);
        }

        /// <summary>
        /// Overload with an explicit type name and no callback, so the assembly is not pre-loaded
        /// into the calling domain.
        /// </summary>
        public object ExtractTypeFromAssemblyAndCreateObject(string loadedAssemblyPath, string extractedTypeFullName,
           out AppDomain appDomain, out Assembly loadedAssembly)
        {
            return this.ExtractTypeFromAssemblyAndCreateObject(loadedAssemblyPath, null, extractedTypeFullName, out appDomain, out loadedAssembly);
        }

        public object ExtractTypeFromAssemblyAndCreateObject(string loadedAssemblyPath, TypeNameCanBeSetOnAssemblyLoadedEventHandler typeNameCanBeSetOnAssemblyLoaded,
            string extractedTypeFullName, out AppDomain appDomain, out Assembly loadedAssembly)
        {
            object retVal = null;
            System.Exception lastException = null;
            // The lock is released in the outer finally before any exception is rethrown, so a
            // failed extraction does not leave this instance locked.
            Monitor.Enter(this._extractTypeLockObj);
            try
            {
                appDomain = null;
                loadedAssembly = null;
                // Publishes this loader to the static handlers below, which have no other
                // reference to it; the inner finally clears it again.
                TypeLoader._currTypeLoader = this;
                this.ExtractedTypeFullName = extractedTypeFullName;
                this._typeNameCanBeSetOnAssemblyLoaded = typeNameCanBeSetOnAssemblyLoaded;
                this.LoadedAssemblyPath = loadedAssemblyPath;
                try
                {
                    Path.GetDirectoryName(this.LoadedAssemblyPath);
                    string appDomName = string.Format(@"AppDom_{0}", HelperFunctions.GenerateID());
                    AppDomainSetup setup = new AppDomainSetup();
                    setup.ApplicationName = appDomName;

                    // Probing in the child domain starts at the executing assembly's directory,
                    // not the plug-in's; dependencies next to the plug-in are found by
                    // Domain_AssemblyResolve instead. ShadowCopyFiles makes the domain load copies
                    // of the files.
                    setup.ApplicationBase = Base_Lib.Settings.Settings.EXECUTING_ASSEMBLY_DIRECTORY_PATH;
                    setup.ShadowCopyFiles = "true";

                    appDomain = AppDomain.CreateDomain(appDomName, AppDomain.CurrentDomain.Evidence, setup);
                    // Registration comes before the unload subscription, so the DomainUnload
                    // handler always finds a dictionary entry to remove.
                    TypeLoader.OnAppDomainCreated(appDomain);
                    appDomain.DomainUnload += new EventHandler(AppDomainUnloaded);

                    appDomain.SetData("TypeLoader", this);
                    // Both handlers are attached only after the domain exists; the finally
                    // detaches them under the same appDomain != null condition, so they are
                    // removed only when they were added.
                    AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(Domain_AssemblyLoad);

                    AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Domain_AssemblyResolve);

                    // Read from the file before any load, so both handlers can match loaded or
                    // requested assemblies by full name.
                    this._loadedAssemblyName = System.Reflection.AssemblyName.GetAssemblyName(this.LoadedAssemblyPath);

                    // With no type name given, loading the plug-in here fires Domain_AssemblyLoad,
                    // whose callback sets the name before the object is created.
                    if (this.ExtractedTypeFullName == null)
                        Assembly.LoadFrom(this.LoadedAssemblyPath);

                    // With a null ExtractedTypeFullName here, the callback did not set a name and
                    // no type can be named for creation. Unwrap turns the handle into the object,
                    // or into a proxy if the type is itself marshal-by-reference.
                    retVal = appDomain.CreateInstanceFrom(this.LoadedAssemblyPath, this.ExtractedTypeFullName).Unwrap();

                    // * Executes Code to make sure no failure due to not being able to find loaded assemblies shall be repported.
                    Assembly[] assembliesInfo = appDomain.GetAssemblies(); 

                    loadedAssembly = retVal.GetType().Assembly;

                    // * Executes Code to make sure no failure due to not being able to find loaded assemblies shall be repported.
                    assembliesInfo = appDomain.GetAssemblies();
                }
                catch (System.Exception ex)
                {
                    // The exception is kept and rethrown only after the failed domain is unloaded,
                    // the handlers are detached and the lock is released. Unloading also raises
                    // DomainUnload, which drops the domain from the tracking dictionary.
                    lastException = ex;
                    if (appDomain != null)
                    {
                        AppDomain.Unload(appDomain);
                    }
                }
                finally
                {
                    if (appDomain != null)
                    {
                        AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(Domain_AssemblyResolve);
                        AppDomain.CurrentDomain.AssemblyLoad -= new AssemblyLoadEventHandler(Domain_AssemblyLoad);
                    }
                    TypeLoader._currTypeLoader = null;
                }
            }
            finally
            {
                Monitor.Exit(this._extractTypeLockObj);
            }
            if (lastException != null)
            {
                throw lastException;
            }
            return retVal;
        }

        /// <summary>
        /// Runs for every assembly loaded into the calling domain while subscribed; it invokes the
        /// callback only when the loaded assembly's full name equals the plug-in's, and passes the
        /// original sender through.
        /// </summary>
        static void Domain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            Assembly loadedAssembly = args.LoadedAssembly;
            TypeLoader currTypeLoader = TypeLoader._currTypeLoader;
            if (currTypeLoader == null)
            {
                // Fallback used when no extraction is in progress on the static field; it reads
                // the loader stored under "TypeLoader" in the current domain's data, as set on
                // each domain this class creates.
                currTypeLoader = AppDomain.CurrentDomain.GetData("TypeLoader") as TypeLoader;
                if (currTypeLoader == null)
                {
                    return;
                }
            }
            TypeNameCanBeSetOnAssemblyLoadedEventHandler typeNameCanBeSetOnAssemblyLoaded0;
            if (((currTypeLoader != null) && ((typeNameCanBeSetOnAssemblyLoaded0 = ((TypeNameCanBeSetOnAssemblyLoadedEventHandler)currTypeLoader._typeNameCanBeSetOnAssemblyLoaded)) != null)) &&
                (loadedAssembly.GetName().FullName == currTypeLoader.LoadedAssemblyName.FullName))
            {
                TypeNameCanBeSetOnAssemblyLoadedEventArgs e = new TypeNameCanBeSetOnAssemblyLoadedEventArgs(currTypeLoader, args);
                typeNameCanBeSetOnAssemblyLoaded0.Invoke(sender, e);
            }
        }

        static Assembly Domain_TypeResolve(object sender, ResolveEventArgs args)
        {
            return Assembly.LoadFrom(TypeLoader._currTypeLoader.LoadedAssemblyPath);
        }

        /// <summary>
        /// Resolves an assembly the loader could not find. If the requested name is the plug-in
        /// itself, it loads the plug-in from its path. Otherwise it first tries a normal load by
        /// name, then a DLL named after the simple name in the plug-in's folder. It returns null
        /// when no file exists, which lets the resolution fail.
        /// </summary>
        static Assembly Domain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            TypeLoader currTypeLoader = TypeLoader._currTypeLoader;
            if (currTypeLoader == null)
            {
                currTypeLoader = AppDomain.CurrentDomain.GetData("TypeLoader") as TypeLoader;
            }
            string loadedAssemblyDirPath = null;
            string loadedAssemblyPath = null;
            string loadedAssemblyPath2 = null;
            if (currTypeLoader != null)
            {
                loadedAssemblyPath = currTypeLoader.LoadedAssemblyPath;
                if (loadedAssemblyPath != null)
                {
                    loadedAssemblyDirPath = Path.GetDirectoryName(loadedAssemblyPath);
                }
                if (currTypeLoader.LoadedAssemblyName.FullName == args.Name)
                {
                    loadedAssemblyPath2 = loadedAssemblyPath;
                }
            }
            Assembly retVal;
            // _nameBeingLoaded is per thread; when Assembly.Load below cannot find the name and
            // raises AssemblyResolve again for the same name, the nested call skips this attempt
            // instead of recursing forever.
            if ((loadedAssemblyPath2 == null) && (TypeLoader._nameBeingLoaded != args.Name))
            {
                // * Attempt #1
                string prevNameBeingLoaded = TypeLoader._nameBeingLoaded;
                try
                {
                    TypeLoader._nameBeingLoaded = args.Name;
                    retVal = Assembly.Load(args.Name);
                    if (retVal != null)
                    {
                        return retVal;
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Restores the outer name, so a chain of different nested resolutions unwinds
                    // correctly.
                    TypeLoader._nameBeingLoaded = prevNameBeingLoaded;
                }
            }
            if (loadedAssemblyPath2 == null)
            {
                // * Attempt #2
                string[] newNameSegs = args.Name.Split(',');
                if (((newNameSegs != null) && (newNameSegs.Length > 0)) && (loadedAssemblyDirPath != null))
                {
                    loadedAssemblyPath2 = Path.Combine(loadedAssemblyDirPath, string.Format("{0}.dll", newNameSegs[0].Trim()));
                }
            }
            if ((loadedAssemblyPath2 == null) || !File.Exists(loadedAssemblyPath2))
            {
                return null;
            }
            retVal = Assembly.LoadFrom(loadedAssemblyPath2);
            return retVal;
        }

        /// <summary>
        /// Static handler attached to each created domain's DomainUnload event; it keeps the
        /// tracking dictionary in step with unloads, whoever triggers them.
        /// </summary>
        static protected void AppDomainUnloaded(object sender, EventArgs e)
        {
            AppDomain appDomain = sender as AppDomain;
            if (appDomain != null)
            {
                TypeLoader.OnAppDomainUnloaded(appDomain);
            }
        }

        #region Managing AppDomains
        protected static TypeLoader _currTypeLoader = null; /**< The TypeLoader object currently being processed by the ExtractTypeFromAssemblyAndCreateObject() function. */
        [ThreadStatic]
        private static string _nameBeingLoaded; /**< The assembly name currently being loaded by name inside Domain_AssemblyResolve on this thread. */
        /// <summary>
        /// Keyed by friendly name ("AppDom_" plus a generated ID); Dictionary.Add throws
        /// ArgumentException if that name is already tracked.
        /// </summary>
        protected static Dictionary<string, AppDomain> _allCreatedAppDomains = new Dictionary<string, AppDomain>(30); /**< All the creaied AppDomains for which the AppDomain.Unload has not yet been caled. */


        public static void UnloadAllAppDomains()
        {
            // Copies the domains and clears the map under the lock, then unloads them outside it,
            // so the lock is not held while Unload runs the DomainUnload handler, which takes the
            // same lock.
            List<AppDomain> appDomainsArray = new List<AppDomain>(TypeLoader._allCreatedAppDomains.Count);
            lock (TypeLoader._allCreatedAppDomains)
            {
                foreach (var appDomEntry in TypeLoader._allCreatedAppDomains)
                {
                    appDomainsArray.Add(appDomEntry.Value);
                }
                TypeLoader._allCreatedAppDomains.Clear();
            }

            foreach (AppDomain appDom in appDomainsArray)
            {
                TypeLoader.UnloadAppDomain(appDom);
            }
        }

        public static void OnAppDomainCreated(AppDomain appDomain)
        {
            lock (TypeLoader._allCreatedAppDomains)
            {
                TypeLoader._allCreatedAppDomains.Add(appDomain.FriendlyName, appDomain);
            }
        }

        /// <summary>
        /// Swallows every exception from Unload, e.g. for a domain that is already unloaded, so one
        /// failure does not stop UnloadAllAppDomains from unloading the rest.
        /// </summary>
        public static void UnloadAppDomain(AppDomain appDomain)
        {
            try
            {
                AppDomain.Unload(appDomain);
            }
            catch
            {
            }
        }

        protected static void OnAppDomainUnloaded(AppDomain appDomain)
        {
            string aDomainName;
            lock (TypeLoader._allCreatedAppDomains)
            {
                aDomainName = appDomain.FriendlyName;
                // The key may already be gone, for example after UnloadAllAppDomains cleared the
                // map, so removal is guarded.
                if (TypeLoader._allCreatedAppDomains.ContainsKey(aDomainName))
                {
                    TypeLoader._allCreatedAppDomains.Remove(aDomainName);
                }
            }
        }
        #endregion Managing AppDomains
    }
}
