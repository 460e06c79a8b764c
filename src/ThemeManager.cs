/*
 * Holds the themes and hands out themes[currentTheme], so currentTheme must be a valid index into
 * themes.
 */
using UnityEngine;

namespace Game {
    public class ThemeManager : MonoBehaviour {
        public Theme[] themes;
        public int currentTheme;

        public Theme getCurrentTheme() {
            return themes[currentTheme];
        }
    }
}
