// Stand-in for the two scripting-runtime helpers that the scripts in src/ call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Compares by value, so that two boxed bools of the same value are equal.
        public static bool EqualityOperator(object left, object right) => Equals(left, right);
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(int value) => value;
    }
}
