/*
 * Settings store that saves and loads through a caller-supplied string-to-object dictionary.
 */
using System.Collections.Generic;

namespace Salad {
    public interface IAppSettings {
        void SaveSettings(Dictionary<string, object> dict);
        void LoadSettings(Dictionary<string, object> dict);
    }
}
