using SpirolaDataProviderBase;

// The program finds the provider class of a plug-in assembly through this attribute.
[assembly: SpirolaProviderClass("SpirolaDataProviderDemo.SpirolaDataProvider.Provider")]
