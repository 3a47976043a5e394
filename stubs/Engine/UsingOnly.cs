// Stands in for namespaces the game only names in using directives: DG.Tweening, deVoid.UIFramework, enum2int, Model.
namespace DG.Tweening
{
    public class DOTween
    {
    }
}

namespace deVoid.UIFramework
{
    public class UIFrame
    {
    }
}

namespace enum2int
{
    public static class Enum2IntNamespaceAnchor
    {
    }
}

namespace Model
{
    public static class ModelNamespaceAnchor
    {
    }
}
