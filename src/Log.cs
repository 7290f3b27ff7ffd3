/*
 * Declares the public class Log, which has no fields, properties or methods.
 */
namespace Obsalin
{
    public class Log
    {
    }
}
