// Stand-in for Unity's ads namespace, which GameManager names in a using but doesn't call.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}
