/*
 * A serializable set of colors for one visual theme, so Unity can store it as a field value; pads
 * read their ice tints from it.
 */
using System;
using UnityEngine;

namespace Game {

    [Serializable]
    public class Theme {

        public Color backgroundColor;
        public Color iceTopTint;
        public Color iceLeftTint;
        public Color iceRightTint;
        public Color iceReflectionTint;
        public Color hopperTint;
        public Color shadowTint;
        public Color eagleTint;
        public Color scoreTint;
        public Color titleShadowTint;
    }
}
