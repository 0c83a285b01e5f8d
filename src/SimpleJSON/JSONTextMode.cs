/*
 * Declares JSONTextMode with two values, Compact and Indent.
 */
namespace SimpleJSON
{
    public enum JSONTextMode
    {
        Compact,
        Indent
    }
}
