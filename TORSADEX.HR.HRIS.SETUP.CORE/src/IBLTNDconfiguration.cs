/*
 * Extends IBLOperations with a full configuration list and a lookup from a title to a string
 * value.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLTNDconfiguration : IBLOperations
    {
        IEnvelope GetALLTNDConfiguration();

        String GetByConfigurationTitle(String _title);
    }
}
