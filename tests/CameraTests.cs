/*
 * Checks that a camera follower, given a target and true, glides to the target's position raised
 * three and pulled back ten, and that once the glide ends a sideways move of the target no longer
 * shifts it.
 */
using Example;
using Game;
using UnityEngine;
using Xunit;

namespace Tests {
    public class CameraTests {
        [Fact]
        public void linearGlideEndsAtTheOffsetGoalAndHandsBackToNormalFollowing() {
            Fresh.start();
            var follower = new GameObject("Main Camera").AddComponent<CameraFollower>();
            var target = new GameObject("Target");
            target.transform.position = new Vector3(2, 5, 0);
            follower.followTarget(target, true);
            GameScene.run(30);
            Assert.True(Vector3.Distance(follower.transform.position, new Vector3(2, 8, -10)) < 0.01f);

            // followX is off, so once the glide is over a sideways move leaves the camera be.
            target.transform.position = new Vector3(6, 5, 0);
            GameScene.run(1);
            Assert.Equal(2f, follower.transform.position.x, 0.01f);
        }
    }
}
