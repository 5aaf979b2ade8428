/*
 * Immutable event data carrying a preference and a toggle flag. Both are fixed by the constructor
 * and exposed only through getters.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
    public class PreferenceEventArgs : EventArgs
    {
        Preference preference;
        bool toggleOption;

        public Preference Preference
        {
            get { return (preference); }
        }

        public bool ToggleOption
        {
            get { return (toggleOption); }
        }

        public PreferenceEventArgs(Preference preference, bool toggleOption)
        {
            this.preference = preference;
            this.toggleOption = toggleOption;
        }
    }
}
