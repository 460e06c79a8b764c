/*
 * Plays the example scene: each test builds a fresh scene, hops by taps or clicks, and advances
 * game time with GameScene.run or single Engine.Step calls. Which landing the hopper stands on is
 * read from its parent transform. The tests cover ice scoring, drowning and game over, the linked
 * rows, camera following, eagle swoops and captures, pad tints and Direction.NONE.
 */
using System.Collections.Generic;
using Example;
using Game;
using UnityEngine;
using Xunit;

namespace Tests {
    /// <summary>
    /// The game's jobs, played on the example's scene.
    /// </summary>
    public class GameTests {
        private static GameScene start() {
            Fresh.start();
            var scene = GameScene.build();
            // Zero seconds of play before returning; the theme test builds without this helper so
            // it can change the theme first.
            GameScene.run(0);
            return scene;
        }

        private static LandingControl landingOf(HopperControl hopper) {
            // The hopper is a child of the landing it stands on, so its parent names the current
            // landing.
            return hopper.transform.parent.GetComponent<LandingControl>();
        }

        private static void climb(GameScene scene, int hops) {
            for (int i = 0; i < hops; i++) {
                // Each tap goes toward the side whose neighbouring landing is a pad, so a climb
                // never lands in water.
                scene.tap(landingOf(scene.hopper).leftLanding.isPad ? Direction.LEFT : Direction.RIGHT);
            }
        }

        [Fact]
        public void tapHopsToThatSideAndScoresOnIce() {
            var scene = start();
            RowControl first = scene.startRow.nextRow;
            GameScene.run(5);
            scene.tap(Direction.LEFT);
            Assert.Same(first.leftLanding, landingOf(scene.hopper));
            Assert.Equal(1, scene.game.totalHops);
            Assert.True(scene.game.energyBar.energy > 95);
            Assert.True(first.leftLanding.pad.iceParticles.activeSelf);
            scene.tap(Direction.RIGHT);
            Assert.Same(first.nextRow.rightLanding, landingOf(scene.hopper));

            // A mouse click, with no touch, hops as a tap does.
            LandingControl at = landingOf(scene.hopper);
            // A point three quarters across the screen is in its right half, so the click hops
            // right.
            Input.Click(new Vector3(Screen.width * 3 / 4, 0, 0));
            GameScene.run(0.4f);
            Assert.Same(at.rightLanding, landingOf(scene.hopper));
        }

        [Fact]
        public void hopIntoWaterDrownsAndEndsTheGame() {
            var scene = start();
            var log = Fresh.log();
            // The first row above the start has a pad only on its left, as the rows test checks,
            // so a right tap lands in water.
            scene.tap(Direction.RIGHT);
            Assert.Equal(HopperControl.HopState.DROWN, scene.hopper.hopState);
            Assert.True(scene.hopper.ripple.activeSelf);
            float energy = scene.game.energyBar.energy;
            // Energy does not drain while drowning, and the game is still playing 1.5 seconds in;
            // by 1.7 seconds it is over.
            GameScene.run(1.5f);
            Assert.Equal(energy, scene.game.energyBar.energy);
            Assert.Equal(GameState.PLAYING, scene.game.gameState);
            GameScene.run(0.2f);
            Assert.Equal(GameState.GAMEOVER, scene.game.gameState);
            Assert.Contains("Drowned", log.ToString());
            Assert.Equal(1, DataManager.instance.localData.gameCount);
            Assert.Contains("Data save success", log.ToString());
        }

        [Fact]
        public void rowsAreLinkedMadeAboveAndRemovedBelow() {
            var scene = start();
            var rows = new List<RowControl>();
            for (RowControl row = scene.startRow; row != null; row = row.nextRow) {
                rows.Add(row);
                if (row.nextRow != null) {
                    // Each row's selected landing must point at the next row's pads on the sides
                    // where they exist.
                    LandingControl selected = row.selectedPad == Direction.LEFT ? row.leftLanding : row.rightLanding;
                    if (row.nextRow.leftLanding.isPad) {
                        Assert.Same(row.nextRow.leftLanding, selected.leftLanding);
                    }
                    if (row.nextRow.rightLanding.isPad) {
                        Assert.Same(row.nextRow.rightLanding, selected.rightLanding);
                    }
                }
            }
            // The scene starts with eleven linked rows; rows 1 and 2 put their pads on opposite
            // sides.
            Assert.Equal(11, rows.Count);
            Assert.True(rows[1].leftLanding.isPad && !rows[1].rightLanding.isPad);
            Assert.True(!rows[2].leftLanding.isPad && rows[2].rightLanding.isPad);

            climb(scene, 15);
            Assert.Equal(15, scene.game.totalHops);
            Assert.False(rows[5].gameObject.activeInHierarchy);
            Assert.True(rows[6].gameObject.activeInHierarchy);
            RowControl top = rows[10];
            while (top.nextRow != null) {
                top = top.nextRow;
            }
            Assert.True(top.transform.position.y > scene.hopper.transform.position.y + 8);
        }

        [Fact]
        public void cameraFollowsTheHopper() {
            var scene = start();
            climb(scene, 5);
            GameScene.run(2);
            Vector3 camera = scene.follower.transform.position, hopper = scene.hopper.transform.position;
            // After 2 seconds the camera sits 3 units above the hopper and level with it sideways.
            Assert.Equal(hopper.y + 3, camera.y, 0.05f);
            Assert.Equal(hopper.x, camera.x, 0.05f);
        }

        [Fact]
        public void atLowEnergyOneEagleSwoopsAndReturnsToRest() {
            var scene = start();
            EagleControl left = scene.eagles.leftEagle, right = scene.eagles.rightEagle;
            Vector3 leftRest = left.transform.localPosition, rightRest = right.transform.localPosition;
            EagleControl flying = null;
            // Steps frame by frame until either eagle flies, failing if game time reaches 20
            // seconds; by then energy has dropped to 15 or less.
            while (flying == null) {
                Assert.True(Time.time < 20);
                Engine.Step();
                flying = left.state == EagleControl.State.FLYING ? left : right.state == EagleControl.State.FLYING ? right : null;
            }
            Assert.True(scene.game.energyBar.energy <= 15);
            EagleControl other = flying == left ? right : left;
            while (flying.state == EagleControl.State.FLYING) {
                Assert.True(Time.time < 20);
                Assert.Equal(EagleControl.State.WAITING, other.state);
                Engine.Step();
            }
            Assert.Equal(EagleControl.State.WAITING, flying.state);
            Assert.Same(scene.eagles.transform, flying.transform.parent);
            // After the flight the eagle is back under the eagles' transform at its exact starting
            // local position.
            Assert.Equal(flying == left ? leftRest : rightRest, flying.transform.localPosition);
        }

        [Fact]
        public void eagleThatTouchesTheHopperCarriesItOff() {
            var scene = start();
            var log = Fresh.log();
            // Both eagles' targetMin is placed on the hopper, and the loop runs until the game
            // leaves PLAYING.
            scene.eagles.leftEagle.targetMin.position = scene.hopper.transform.position;
            scene.eagles.rightEagle.targetMin.position = scene.hopper.transform.position;
            while (scene.game.gameState == GameState.PLAYING) {
                Assert.True(Time.time < 20);
                Engine.Step();
            }
            Assert.Equal(HopperControl.HopState.CAPTURED, scene.hopper.hopState);
            // A captured hopper is reparented to the eagle, the camera stops following, and the
            // game over and analytics lines reach the log.
            Assert.NotNull(scene.hopper.transform.parent.GetComponent<EagleControl>());
            Assert.True(scene.follower.doNotFollow);
            Assert.Contains("Game over: Captured", log.ToString());
            Assert.Contains("Analytics: ", log.ToString());
        }

        [Fact]
        public void padTakesTheCurrentThemesTintsAndKeepsItsReflectionAlpha() {
            Fresh.start();
            var scene = GameScene.build();
            // The theme is set before the first run, so the pads are tinted from theme 2.
            scene.game.themeManager.currentTheme = 2;
            GameScene.run(0);
            PadControl pad = scene.startRow.rightLanding.pad;
            Theme theme = scene.game.themeManager.themes[2];
            Assert.Equal(theme.iceTopTint, pad.iceTop.color);
            Assert.Equal(theme.iceLeftTint, pad.iceLeft.color);
            Assert.Equal(theme.iceRightTint, pad.iceRight.color);
            Color reflection = theme.iceReflectionTint;
            // The reflection takes the theme's colour but with alpha 0.5, whatever the theme's own
            // alpha is.
            Assert.Equal(new Color(reflection.r, reflection.g, reflection.b, 0.5f), pad.iceReflection.color);
        }

        [Fact]
        public void noneIsNoDirection() {
            var scene = start();
            Assert.Throws<UnityException>(() => scene.startRow.setSelected(Direction.NONE));
            Assert.Null(scene.startRow.rightLanding.getNextLanding(Direction.NONE));
        }
    }
}
