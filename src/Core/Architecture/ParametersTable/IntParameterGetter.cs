/*
 * Reads an int parameter by key, or its default when absent.
 */
using System;

namespace GALDETRO.Core.Architecture.ParametersTable
{
    [Serializable]
    public class IntParameterGetter : ParameterGetter<int>
    {
    }
}
