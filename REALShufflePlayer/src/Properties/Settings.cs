namespace REAL_Shuffle_Player.Properties
{
    internal sealed partial class Settings
    {
        // Mono saves a setting that still holds its default as an empty value, which then
        // replaces the default at the next start; setting each one to its own value prevents that.
        public override void Save()
        {
            foreach (System.Configuration.SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
