/*
 * Declares resetting, loading and reading back configuration kept as a list of strings.
 */
using System.Collections.Generic;

namespace braderex.ABPDAL
{
    public interface IConfigAccess
    {

        void ResetConfig();

        void LoadConfig( List<string> configs );

        List<string> GetConfigs();
    }
}
