/*
 * Callback contract that receives the parameters table which changed, passed as its argument.
 */
namespace GALDETRO.Core.Architecture.ParametersTable
{
    public interface IParametersTableChangeListener
    {
        void OnParametersTableChanged(IParametersTable parametersTable);
    }

}
