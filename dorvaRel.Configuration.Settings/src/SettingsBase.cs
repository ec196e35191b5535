/*
 * Empty abstract base class that every settings class here derives from.
 */
namespace dorvaRel.Configuration.Settings
{
    public abstract class SettingsBase
    {
        protected SettingsBase()
        {
        }
    }
}
