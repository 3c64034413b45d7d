// Stand-in for the Haxe runtime types that generated classes derive from or take.
namespace haxe.lang
{
    public class HxObject
    {
    }

    public class EmptyObject
    {
    }
}
