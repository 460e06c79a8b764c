/*
 * When loadTheme is set, the pad's ice sprites are tinted on start with the current theme's
 * colors. When the hopper lands, the ice particle object is switched on.
 */
using UnityEngine;

namespace Game {
    public class PadControl : MonoBehaviour {

        public GameControl game;

        /// <summary>
        /// When false, the sprites keep the colors they were created with.
        /// </summary>
        public bool loadTheme;

        public SpriteRenderer iceTop;
        public SpriteRenderer iceLeft;
        public SpriteRenderer iceRight;
        public SpriteRenderer iceReflection;
        public GameObject iceParticles;

        private void Start() {
            if (loadTheme) {
                Theme currentTheme = game.themeManager.getCurrentTheme();
                iceTop.color = currentTheme.iceTopTint;
                iceLeft.color = currentTheme.iceLeftTint;
                iceRight.color = currentTheme.iceRightTint;
                // The reflection takes the theme's RGB but keeps the alpha its own sprite renderer
                // already has.
                Color reflectionTint = new Color(
                    currentTheme.iceReflectionTint.r,
                    currentTheme.iceReflectionTint.g,
                    currentTheme.iceReflectionTint.b,
                    iceReflection.color.a);
                iceReflection.color = reflectionTint;
            }
        }

        // show front-face particle emitters (out left and right legs)
        public void showImpact() {
            iceParticles.SetActive(true);
        }
    }
}
