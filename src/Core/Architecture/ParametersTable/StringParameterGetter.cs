using System;

namespace GALDETRO.Core.Architecture.ParametersTable
{
    [Serializable]
    public class StringParameterGetter : ParameterGetter<string>
    {
    }
}
