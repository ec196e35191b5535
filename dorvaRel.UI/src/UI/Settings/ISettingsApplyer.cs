/*
 * Implemented by anything that applies settings through one parameterless call.
 */
namespace dorvaRel.UI.Settings
{
    public interface ISettingsApplyer
    {
        void ApplySettings();
    }
}
