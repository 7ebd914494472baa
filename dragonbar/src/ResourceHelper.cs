/*
 * Looks up the bar's localized strings in its resources, in the culture that the speaker's
 * language sets, or its parents'. A voice command stands under the item's name with ".vc" after it.
 */
using System.Globalization;
using System.Resources;

namespace dragonbar
{
    public static class ResourceHelper
    {
        public static CultureInfo Culture
        {
            get { return Properties.Resources.Culture; }
            set { Properties.Resources.Culture = value; }
        }

        // Without the fallback only the culture's own strings count; a missing string gives "".
        public static string GetString(string name, bool allowFallbackToParentCulture = true)
        {
            ResourceManager resources = Properties.Resources.ResourceManager;
            if (allowFallbackToParentCulture)
                return resources.GetString(name, Culture) ?? "";
            ResourceSet own = resources.GetResourceSet(Culture ?? CultureInfo.CurrentUICulture, true, false);
            return own?.GetString(name) ?? "";
        }

        public static string GetVoiceCommand(string name)
        {
            return Properties.Resources.ResourceManager.GetString(name + ".vc", Culture) ?? GetString(name);
        }

        public static double GetVal(string name, double defaultValue)
        {
            double value;
            return double.TryParse(GetString(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
