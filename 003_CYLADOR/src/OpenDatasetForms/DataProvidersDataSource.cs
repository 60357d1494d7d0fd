/*
 * A bindable list of SpirolaDataProvider objects that serves as DataProvidersGridView's data
 * source.
 */
using System.ComponentModel;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.OpenDatasetForms
{
    public class DataProvidersDataSource : BindingList<SpirolaDataProvider>
    {
        public DataProvidersDataSource() { }
    }
}
