/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace Galrobex.Platform.SettingsModel.SettingValidators
{
    public class RangeValidator
    {
        public RangeValidator()
        {
        }
    }
}
