// Stand-in for Unity's UnityEngine.UI namespace: MainButtons imports it but uses none of its types,
// so it holds only this placeholder, which makes the namespace exist.
namespace UnityEngine.UI
{
    static class Placeholder
    {
    }
}
