/*
 * Contract for a company file upgrade that returns a Guid or null.
 */
using System;

namespace VALNEVIK.Huxley.Application
{
    public interface IAutoUpdateCompanyFileUpgradeService
    {
        Guid? UpgradeCompanyFile();
    }
}
