// Stand-in for Unity's Sprite: a blank placeholder for the art.
namespace UnityEngine;

public class Sprite : Object {
}
