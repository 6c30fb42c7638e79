/*
 * Adds a license module name and an array of prepared condition strings to IMasterInterface.
 */
using System.Windows.Forms;

// ReSharper disable once InconsistentNaming
namespace Masters.Interfaces
{
    public interface ILicenseMaster : MasterInterface.Interfaces.IMasterInterface
    {
        string LicenseModuleName { get; }

        string[] GetPreparedConditionStrings();
    }
}
