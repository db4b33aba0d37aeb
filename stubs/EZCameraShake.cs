// Stand-in for the EZCameraShake namespace: the game names it in a using and calls nothing in it.
namespace EZCameraShake
{
    public static class CameraShaker { }
}
